/*
 * Maintains target templates in PRFM_TargtTmplate, each holding a company, code, title and status
 * keyed by TrgtTplt_Id. GetMaxSeqID proposes the next id as the largest stored id plus one, Create
 * inserts the schema with the id it carries and then reports the table's largest id, and Update
 * rewrites every column except the id. Lookups and Delete bind the id as a string parameter and
 * return or remove the matching rows.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using System;
    using System.Data;
    using System.Data.Common;

    internal class TargetTemplate : IDBTargetTemplate, ICRUDOperations
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            try
            {
                TargetTemplateSchema schema = (TargetTemplateSchema) _envelope.GetMaster();
                string str = "INSERT INTO PRFM_TargtTmplate(TrgtTplt_Id,CPY_ID,TrgtTplt_Code,TrgtTplt_Title,TrgtTplt_Status) VALUES (";
                // The id is converted to Int32 before it is quoted, so a value that cannot convert
                // throws here, before any SQL is run.
                str = str + " '" + Convert.ToInt32(schema.TargetTemplateID) + "' ,";
                str = str + " '" + schema.CompanyID + "' ,";
                // Embedded single quotes in code and title are doubled so each value stays one SQL
                // string literal.
                str = str + " '" + schema.TargetTemplateCode.Replace("'", "''") + "' ,";
                str = str + " '" + schema.TargetTemplateTitle.Replace("'", "''") + "' ,";
                str = str + " '" + schema.TargetTemplateStatus + "') ";
                Database database = DatabaseFactory.CreateDatabase();
                int num = database.ExecuteNonQuery(CommandType.Text, str);
                // After a successful insert the row count is replaced by the largest TrgtTplt_Id,
                // so if the new row got 8 from GetMaxSeqID and no larger id exists, Create returns
                // 8; when nothing was inserted the count 0 is returned as is.
                if (num > 0)
                {
                    DataSet ds = database.ExecuteDataSet(CommandType.Text, "Select Max(TrgtTplt_Id) as ID from PRFM_TargtTmplate");
                    num = Convert.ToInt32(ds.Tables[0].Rows[0]["ID"].ToString());
                    ds.Dispose();
                }
                return num;
            }
            catch (Exception exception)
            {
                // Any failure reaches the caller as a plain Exception carrying only the original
                // message.
                throw new Exception(exception.Message);
            }
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master is the id as a string; the method returns the number of rows removed.
            string str = (string) _envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM PRFM_TargtTmplate WHERE TrgtTplt_Id = " + database.BuildParameterName("TrgtTplt_Id"));
            database.AddInParameter(command, "TrgtTplt_Id", DbType.String, str);
            return database.ExecuteNonQuery(command);
        }

        public int GetMaxSeqID()
        {
            int num = 1;
            // On an empty table MAX(...)+1 is null, read back as an empty string, so num keeps its
            // starting value of 1; a largest id of 12 yields 13.
            DataSet ds = DatabaseFactory.CreateDatabase().ExecuteDataSet(CommandType.Text, "SELECT MAX(TrgtTplt_Id) + 1 AS ID FROM PRFM_TargtTmplate");
            if ((ds.Tables[0].Rows.Count > 0) && (ds.Tables[0].Rows[0][0].ToString() != ""))
            {
                num = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
            }
            return num;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            DataSet ds = DatabaseFactory.CreateDatabase().ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_TargtTmplate");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string str = (string) _envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM PRFM_TargtTmplate WHERE TrgtTplt_Id = " + database.BuildParameterName("TrgtTplt_Id"));
            database.AddInParameter(command, "TrgtTplt_Id", DbType.String, str);
            DataSet ds = database.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        public int Update(IEnvelope _envelope)
        {
            try
            {
                TargetTemplateSchema schema = (TargetTemplateSchema) _envelope.GetMaster();
                string str = "UPDATE PRFM_TargtTmplate SET ";
                str = str + " TrgtTplt_Code = '" + schema.TargetTemplateCode.Replace("'", "''") + "',";
                str = str + " TrgtTplt_Title = '" + schema.TargetTemplateTitle.Replace("'", "''") + "',";
                // Status and company are written without quotes here, unlike in Create, so they
                // must render as plain numbers.
                str = str + " TrgtTplt_Status = " + schema.TargetTemplateStatus + ",";
                str = str + " CPY_ID = " + schema.CompanyID + " ";
                // The row is found by TargetTemplateID, which this statement leaves unchanged.
                str = str + " WHERE TrgtTplt_Id = " + schema.TargetTemplateID;
                return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, str);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
        }
    }
}
