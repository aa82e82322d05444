/*
 * Creates, updates, deletes and reads SETUP_PROJECT rows keyed by PRJ_ID, taking either a
 * ProjectSchema or an ID string from the envelope's master slot. Delete also reads a sync-log
 * schema from the detail slot and removes the gn_code row it names. Each method opens its own
 * Database from the default configuration and runs SQL built by concatenation, with single quotes
 * doubled.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Project: IDBProject, ICRUDOperations
    {
        #region IDBProject Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Values go in by position: ID, code, title, then the current company ID unquoted from
        /// Utilities.GetCurrentCompanyID. The code and title are dereferenced directly, so a null
        /// one throws NullReferenceException, while a null ID becomes '' through Escape.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {

            ProjectSchema o_ProjectSchema = (ProjectSchema)_envelope.GetMaster();
            string l_Query = "INSERT INTO SETUP_PROJECT VALUES (";
            l_Query = l_Query + " '" + Escape(o_ProjectSchema.ProjectID) + "',";
            l_Query = l_Query + " '" + o_ProjectSchema.ProjectCode.Replace("'", "''") + "',";
            l_Query = l_Query + " '" + o_ProjectSchema.ProjectTitle.Replace("'", "''") + "',";
            l_Query = l_Query + Utilities.GetCurrentCompanyID() + ")";

            Database o_Database = DatabaseFactory.CreateDatabase();
            return o_Database.ExecuteNonQuery(CommandType.Text, l_Query);

        }

      
        /// <summary>
        /// Changes only code and title. The company column keeps its stored value.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            ProjectSchema o_ProjectSchema = (ProjectSchema)_envelope.GetMaster();
            string l_Query = "UPDATE SETUP_PROJECT SET ";
            l_Query = l_Query + " PRJ_CODE = '" + o_ProjectSchema.ProjectCode.Replace("'", "''") + "',";
            l_Query = l_Query + " PRJ_TITLE = '" + o_ProjectSchema.ProjectTitle.Replace("'", "''") + "'";
            l_Query = l_Query + " WHERE PRJ_ID = '" + Escape(o_ProjectSchema.ProjectID) + "'";

            Database o_Database = DatabaseFactory.CreateDatabase();
            return o_Database.ExecuteNonQuery(CommandType.Text, l_Query);
        }

        /// <summary>
        /// GetDetail must hold an HRMSSynlogSchema. The gn_code delete runs first as its own
        /// statement, so it has already taken effect if the SETUP_PROJECT delete then fails. The
        /// returned count covers only the SETUP_PROJECT delete.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string o_ProjectID =(string)( _envelope.GetMaster());
            Database o_Database = DatabaseFactory.CreateDatabase();
            HRMSSynlogSchema o_HRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            o_Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM gn_code Where cd_scode ='" + Escape(o_HRMSSynlogSchema.HSL_spkname1) + "'");
            return o_Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_PROJECT WHERE PRJ_ID = '" + Escape(o_ProjectID) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string o_ProjectID =(string)( _envelope.GetMaster());
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet o_DataSetBankDetail = o_Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_PROJECT WHERE PRJ_ID = '" + Escape(o_ProjectID) + "'");
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(o_DataSetBankDetail);
            return o_Envelope;
        }

        /// <summary>
        /// Returns every project, sorted by PRJ_TITLE ascending.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet o_DataSetBankDetail = o_Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_PROJECT ORDER BY PRJ_TITLE ASC");
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(o_DataSetBankDetail);
            return o_Envelope;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal. A null value becomes an empty
        /// string through Convert.ToString.
        /// </summary>
        private static string Escape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
