/*
 * Maintains the job-description section definitions in SYS_JPFL_JDSECTION and reads them joined
 * with the per-JD detail rows of JPFL_JDSECTIONDETAIL. Create and Update take a JDSectionSchema
 * from the envelope. Delete and SelectByID take the section ID as a plain string master. Each
 * method builds its own SQL text and runs it on a fresh DatabaseFactory database. It returns
 * either the row count or an Envelope whose master is the DataSet.
 */
namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using System;
    using System.Data;

    /// <summary>
    /// Activate and Deactivate throw NotSupportedException. The active state is written through
    /// JDSectionActive in Create and Update instead.
    /// </summary>
    internal class JDSection : IDBJDSection, TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        public int Activate(IEnvelope _envelope) =>
            throw new NotSupportedException();

        public int Create(IEnvelope _envelope)
        {
            var schema = (JDSectionSchema)_envelope.GetMaster();
            // This is a positional insert in the order ID, title, column title 1, column title 2,
            // active flag, sort order, company ID. The three titles must be non-null, because
            // Replace is called on them directly.
            var commandText = "INSERT INTO SYS_JPFL_JDSECTION VALUES (";
            commandText = commandText + " " + schema.JDSectionID + ",";
            commandText = commandText + " '" + schema.JDSectionTitle.Replace("'", "''") + "',";
            commandText = commandText + " '" + schema.JDSectionColumnTitle1.Replace("'", "''") + "',";
            commandText = commandText + " '" + schema.JDSectionColumnTitle2.Replace("'", "''") + "',";
            // The boolean is stored as the number 1 or 0.
            commandText = commandText + (schema.JDSectionActive ? "1," : "0,");
            // The sort order goes in as a quoted literal, so 3 becomes '3' and the database does
            // the conversion.
            commandText = commandText + " '" + schema.JDSectionSortOrder + "',";
            commandText = commandText + Utilities.GetCurrentCompanyID() + ")";
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, commandText);
        }

        public int Deactivate(IEnvelope _envelope) =>
            throw new NotSupportedException();

        public int Delete(IEnvelope _envelope)
        {
            // The master here is the section ID as a string, not a schema. Passing a
            // JDSectionSchema envelope would throw InvalidCastException.
            var str = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYS_JPFL_JDSECTION WHERE JDSECTION_ID = '" + str.Replace("'", "''") + "'");
        }

        public IEnvelope GetJDSectionBySorOrder(int sortOrder, bool Active, string JDID)
        {
            Database database1 = DatabaseFactory.CreateDatabase();
            // Returns one JD's detail rows for the section at the given sort order. The inner join
            // drops sections that have no detail for that JD.
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "Select * FROM SYS_JPFL_JDSECTION JDS, JPFL_JDSECTIONDETAIL JDSD WHERE JDS.JDSECTION_ID = JDSD.JDSECTION_ID AND JDSD.JD_ID = '" + (JDID ?? "").Replace("'", "''") + "' AND JDS.JDSECTION_SORTORDER = " + sortOrder);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public IEnvelope GetJDSectionIDBySorOrder(int sortOrder)
        {
            Database database1 = DatabaseFactory.CreateDatabase();
            // Returns only active sections (JDSECTION_ACTIVE = 1) at the given sort order, across
            // all JDs.
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "Select * FROM SYS_JPFL_JDSECTION WHERE JDSECTION_SORTORDER = " + sortOrder + " AND JDSECTION_ACTIVE =1");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public IEnvelope GetJDSectionWithDetail()
        {
            Database database1 = DatabaseFactory.CreateDatabase();
            // Pairs every section with all of its detail rows for every JD, so a section with
            // several details appears once per detail.
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "Select * FROM SYS_JPFL_JDSECTION JDS, JPFL_JDSECTIONDETAIL JDSD WHERE JDS.JDSECTION_ID = JDSD.JDSECTION_ID");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database1 = DatabaseFactory.CreateDatabase();
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_JPFL_JDSECTION");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            var str = (string)_envelope.GetMaster();
            Database database1 = DatabaseFactory.CreateDatabase();
            // The ID is compared as a quoted string, and all section columns come back.
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_JPFL_JDSECTION WHERE JDSECTION_ID = '" + str.Replace("'", "''") + "'");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public int Update(IEnvelope _envelope)
        {
            var schema = (JDSectionSchema)_envelope.GetMaster();
            var commandText = "UPDATE SYS_JPFL_JDSECTION SET ";
            commandText = commandText + " JDSECTION_TITLE = '" + schema.JDSectionTitle.Replace("'", "''") + "',";
            commandText = commandText + " JDSECTION_COLUMN1TITLE = '" + schema.JDSectionColumnTitle1.Replace("'", "''") + "',";
            commandText = commandText + " JDSECTION_COLUMN2TITLE = '" + schema.JDSectionColumnTitle2.Replace("'", "''") + "',";
            // The same 1/0 encoding as Create, written here as an explicit branch.
            if (schema.JDSectionActive)
                commandText += " JDSECTION_ACTIVE = 1,";
            else
                commandText += " JDSECTION_ACTIVE = 0,";
            commandText = commandText + " JDSECTION_SORTORDER = '" + schema.JDSectionSortOrder + "'";
            // The row is chosen by JDSectionID, and the ID itself is never changed by an update.
            commandText = commandText + " WHERE JDSECTION_ID = '" + schema.JDSectionID + "'";
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, commandText);
        }
    }
}
