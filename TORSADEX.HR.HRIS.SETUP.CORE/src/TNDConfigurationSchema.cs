/*
 * Holds one TND configuration entry: an ID, a title, an AssessmentFormID and a LastUpdate time,
 * each stored directly through its property.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of TNDConfiguration
    /// </summary>
    public class TNDConfigurationSchema
    {
        #region Properties
        private string _TNDConfigurationID;
        private string _Title;
        private string _AssessmentFormID;
        private DateTime _LastUpdate;
        public string TNDConfigurationID
        {
            get { return this._TNDConfigurationID; }
            set { this._TNDConfigurationID = value; }
        }
        public string Title
        {
            get { return this._Title; }
            set { this._Title = value; }
        }
        public string AssessmentFormID
        {
            get { return this._AssessmentFormID; }
            set { this._AssessmentFormID = value; }
        }
        public DateTime LastUpdate
        {
            get { return this._LastUpdate; }
            // LastUpdate is not refreshed when other members change. Its block-bodied setter still
            // only assigns, and an unset value reads DateTime.MinValue.
            set
            {
                this._LastUpdate = value;
            }
        }
        #endregion
    }
}
