// Stand-in for the job portal (JobPortal/SearchCandidateForHRMS.asmx, JobPortal/PostJobFromHRMS.asmx), an outside
// server that can't be had. It answers the calls the program's screens make: a job posted from a hiring request is
// kept (its data set as XML) in JP_JOBPOST; applications for the posted jobs (JP_JOBAPPRECEIVE), candidates'
// pre-employment forms (JP_PREEMPFORM) and exit interview forms (JP_EXITINTERVIEW) are read from its own tables.
// The search criteria the screens send are SQL conditions on JobPost and JobAppReceive, run through the SQL
// Server replacement (stubs/SqlServer) as the portal's own database would run them.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Web.Services;

namespace JobPortal
{
    static class Db
    {
        static DbCommand Command(string sql, object[] values)
        {
            DbConnection connection = SqlServer.SqlClientFactory.Instance.CreateConnection();
            connection.ConnectionString = ConfigurationManager.ConnectionStrings["HRMSDB"].ConnectionString;
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        internal static DataSet Fill(string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            using (DbCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                    ds.Load(reader, LoadOption.OverwriteChanges, "Table");
            }
            return ds;
        }

        internal static int Run(string sql, params object[] values)
        {
            using (DbCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                cmd.Connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        internal static object Scalar(string sql, params object[] values)
        {
            using (DbCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                cmd.Connection.Open();
                return cmd.ExecuteScalar();
            }
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class SearchCandidateForHRMS : WebService
    {
        // The request's reference under both names the callers read: JobPost_sHCM_Ref (CandidateSearch) and HCM_REF_No
        // (ManualDownloadCandidate).
        private const string Applications = "SELECT JobAppReceive.*, JobPost.JobPost_sHCM_Ref, JobPost.JobPost_sHCM_Ref AS HCM_REF_No FROM JP_JOBAPPRECEIVE JobAppReceive JOIN JP_JOBPOST JobPost ON JobPost.JobPost_ID = JobAppReceive.JobPost_ID";

        // The criteria come with or without a leading WHERE.
        private static string Where(string criteria)
        {
            criteria = (criteria ?? string.Empty).Trim();
            if (criteria.StartsWith("WHERE ", StringComparison.OrdinalIgnoreCase))
                criteria = criteria.Substring(6);
            return criteria.Length == 0 ? "1 = 1" : "(" + criteria + ")";
        }

        /// <summary>Applications not yet received by the program, meeting the criteria, at most noOfRecords, and their number in all.</summary>
        [WebMethod]
        public DataSet GetApplicantsByCriteria(string serviceKey, string compId, string criteria, int noOfRecords)
        {
            DataSet ds = Db.Fill(Applications + " WHERE JobAppReceive.Received = 0 AND " + Where(criteria) + " ORDER BY JobAppReceive.EnteredOn LIMIT " + Math.Max(noOfRecords, 0));
            // The screen reads how many applications meet the criteria in all from a second table, CountApps.
            DataTable count = Db.Fill("SELECT COUNT(*) FROM (" + Applications + " WHERE JobAppReceive.Received = 0 AND " + Where(criteria) + ") Apps").Tables[0].Copy();
            count.TableName = "CountApps";
            ds.Tables.Add(count);
            return ds;
        }

        /// <summary>Marks the application received by the program.</summary>
        [WebMethod]
        public bool ApplicantsDataReceivedACKByJobAppID(string serviceKey, string criteria)
        {
            return Db.Run("UPDATE JP_JOBAPPRECEIVE SET Received = 1 WHERE App_ID = @p0", criteria) > 0;
        }

        /// <summary>Applications meeting the criteria, for the job whose reference is given (any job when none).</summary>
        [WebMethod]
        public DataSet GetApplicationForHRMS(string serviceKey, string criteria, string jobAppID)
        {
            return Db.Fill(Applications + " WHERE " + Where(criteria) + " AND (@p0 = '' OR JobPost.JobPost_sHCM_Ref = @p0)", jobAppID ?? string.Empty);
        }

        /// <summary>Marks the application moved into the program's candidates.</summary>
        [WebMethod]
        public bool UpdateApplicationMoveToHRMSStatus(string serviceKey, string jobAppID)
        {
            return Db.Run("UPDATE JP_JOBAPPRECEIVE SET MovedToHRMS = 1 WHERE App_ID = @p0", jobAppID) > 0;
        }

        /// <summary>The pre-employment form the candidate filled on the portal.</summary>
        [WebMethod]
        public DataSet GetPreEmpFormForHRMS(string serviceKey, string candidateID)
        {
            return Db.Fill("SELECT * FROM JP_PREEMPFORM WHERE CAND_ID = @p0", candidateID);
        }

        /// <summary>The exit interview form the employee filled on the portal.</summary>
        [WebMethod]
        public DataSet GetExtInterviewForm(string serviceKey, string empID)
        {
            return Db.Fill("SELECT * FROM JP_EXITINTERVIEW WHERE EIF_ED_EmpID = @p0", empID);
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class PostJobFromHRMS : WebService
    {
        /// <summary>Keeps the posted job (first table: the request, REQ_ID, REQ_HCM_REF_NO, JD_TITLE); its number, "0" when nothing came.</summary>
        [WebMethod]
        public string PostHRMSJobToWJ(string _key, DataSet _dsHRMSjob)
        {
            if (_dsHRMSjob == null || _dsHRMSjob.Tables.Count == 0 || _dsHRMSjob.Tables[0].Rows.Count == 0)
                return "0";
            DataRow job = _dsHRMSjob.Tables[0].Rows[0];
            StringWriter xml = new StringWriter();
            _dsHRMSjob.WriteXml(xml, XmlWriteMode.WriteSchema);
            return Convert.ToString(Db.Scalar("INSERT INTO JP_JOBPOST (JobPost_sHCM_Ref, REQ_ID, JobPost_Title, JobPost_Data, EnteredOn) VALUES (@p0, @p1, @p2, @p3, NOW()); SELECT LAST_INSERT_ID()",
                Field(job, "REQ_HCM_REF_NO"), Field(job, "REQ_ID"), Field(job, "JD_TITLE"), xml.ToString()));
        }

        private static object Field(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? row[column] : null;
        }
    }
}
