
/*
 * Holds one training cost head as three strings, an ID, a code and a title, each kept in its own
 * field and returned exactly as set. No cost amount is stored here, nothing validates the code,
 * and unset members read null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Training Cost Head
    /// </summary>
    public class TrainingCostHeadSchema
    {
        #region Properties
        private string _TrainingCostID;
        private string _TrainingCostCode;
        private string _TrainingCostTitle;
        public string TrainingCostID
        {
            get { return this._TrainingCostID; }
            set { this._TrainingCostID = value; }
        }

        public string TrainingCostCode
        {
            get { return this._TrainingCostCode; }
            set { this._TrainingCostCode = value; }
        }

        public string TrainingCostTitle
        {
            get { return this._TrainingCostTitle; }
            set { this._TrainingCostTitle = value; }
        }
        #endregion
    }
}
