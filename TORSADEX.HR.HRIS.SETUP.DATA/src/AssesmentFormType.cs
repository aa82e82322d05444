#region File Header
/*
 * 
 * Project Name:	Mimelin.TORSADEX.HR.HRIS.SETUP.DATA
 * File Name:		AssesmentFormType.cs
 * 
 */
#endregion

#region Import Directives

using System;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// This Class handle the all functions regarding to AssessmentFormType in the Database
    /// </summary>
    class AssesmentFormType : IDBAssesmentFormType
    {
        /// <summary>
        /// Activation of an AssessmentFormType is not supported
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required object to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Deactivation of an AssessmentFormType is not supported
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required object to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }






        /// <summary>
        /// This function handles the Creation request of a AssessmentFormType in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required AssessmentFormType to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Create(IEnvelope _envelope)
        {
            AssesmentFormTypeSchema _assesment_form_type = (AssesmentFormTypeSchema)_envelope.GetMaster();             //Retreieving the AssessmentFormType from Envelope

            string _sql_string = "INSERT INTO SETUP_ASSESMENTFORMTYPE VALUES (";
            _sql_string += " '" + EscapeText(_assesment_form_type.AssesmentFormTypeID) + "',";
            _sql_string += " '" + _assesment_form_type.AssesmentFormTypeCode.Replace("'", "''") + "',";
            _sql_string += " '" + _assesment_form_type.AssesmentFormTypeTitle.Replace("'", "''") + "',";
            _sql_string += " '" + _assesment_form_type.AssesmentFormTypeNature.Replace("'", "''") + "',";
            _sql_string += Utilities.GetCurrentCompanyID() + ")";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _sql_string);
        }


        /// <summary>
        /// This function handles the Updation request of a AssessmentFormType in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required AssessmentFormType to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Update(IEnvelope _envelope)
        {
            AssesmentFormTypeSchema _req_assesment_form_type = (AssesmentFormTypeSchema)_envelope.GetMaster();          //Retreieving the AssessmentFormType from Envelope

            string _sql_string = "UPDATE SETUP_ASSESMENTFORMTYPE SET ";
            _sql_string += " ASF_TYPE_CODE = '" + _req_assesment_form_type.AssesmentFormTypeCode.Replace("'", "''") + "',";
            _sql_string += " ASF_TYPE_TITLE = '" + _req_assesment_form_type.AssesmentFormTypeTitle.Replace("'", "''") + "',";
            _sql_string += " ASF_TYPE_NATURE = '" + _req_assesment_form_type.AssesmentFormTypeNature.Replace("'", "''") + "' ";

            _sql_string += " WHERE ASF_TYPE_ID = '" + EscapeText(_req_assesment_form_type.AssesmentFormTypeID) + "'";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _sql_string);
        }


        /// <summary>
        /// This function handles the Deletion request of a AssessmentFormType in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required AssessmentFormType to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Delete(IEnvelope _envelope)
        {
            string _req_assesment_form_type_id = (string)_envelope.GetMaster();         //Retreieving the AssessmentFormType from Envelope

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_ASSESMENTFORMTYPE WHERE ASF_TYPE_ID = '" + _req_assesment_form_type_id.Replace("'", "''") + "'");
        }


        /// <summary>
        /// This function handles the Detail request of a AssessmentFormType in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required AssessmentFormType ID to be passed</param>
        /// <returns>IEnvelope object containing the AssessmentFormType required</returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _req_assesment_form_type_id = (string)_envelope.GetMaster();           //Retreieving the AssessmentFormType ID from Envelope

            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _assesment_form_type_ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_ASSESMENTFORMTYPE WHERE ASF_TYPE_ID = '" + _req_assesment_form_type_id.Replace("'", "''") + "'");

            IEnvelope _assesment_form_type_envelope = new Envelope();
            _assesment_form_type_envelope.SetMaster(_assesment_form_type_ds);

            return _assesment_form_type_envelope;
        }


        /// <summary>
        /// This function returns all AssessmentFormType from Database 
        /// </summary>
        /// <param name="_status">Status that specifies the records to be selected (Active/Inactive)</param>
        /// <returns>IEnvelope object containing the all AssessmentFormType</returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _assesment_form_type_ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_ASSESMENTFORMTYPE ORDER BY ASF_TYPE_TITLE ASC");

            IEnvelope _assesment_form_type_envelope = new Envelope();
            _assesment_form_type_envelope.SetMaster(_assesment_form_type_ds);

            return _assesment_form_type_envelope;
        }

        /// <summary>
        /// Returns the text of a value with its quotes doubled for use inside a SQL string literal
        /// </summary>
        private static string EscapeText(object _value)
        {
            return Convert.ToString(_value).Replace("'", "''");
        }
    }
}
