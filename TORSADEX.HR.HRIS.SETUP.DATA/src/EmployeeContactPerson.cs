/*
 * Builds SQL text and runs it for employee contact-person rows kept in a main table, a
 * pending-request table, and approved and rejected history tables, and keeps a mapped address
 * table (hr_empbasic_address) in step. Most methods take an EmployeeContactPersonSchema from the
 * envelope's master, get the default Database from DatabaseFactory, build the statement with
 * quote-doubled literals, and return the affected-row count. Inserts take their sequence from
 * SelectMaxSequenceNumber for that employee in the target table and write it back into the schema.
 * Approval and Delete also run InsertHCMEmpContactPersonTbl or DeleteHCMEmpContactPersonTbl, and
 * both of these read the main row first, so they must run while that row exists. Reads wrap the
 * resulting DataSet as the master of a new Envelope.
 */
using System;
using System.Configuration;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Text;


namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Summary description for EmployeeContactPerson.
    /// </summary>
    public class EmployeeContactPerson : IDBEmpContactPerson, ICRUDOperations
    {
        //implements active functionality


        public int Activate(IEnvelope _envelope)
        {
            // Always throws NotSupportedException, so callers working through ICRUDOperations
            // cannot use activation for contact persons.
            throw new NotSupportedException();
        }
        //implements deactive functionality

        public int Deactivate(IEnvelope _envelope)
        {
            // Always throws NotSupportedException, the same as Activate.
            throw new NotSupportedException();
        }
        //implements insert functionality

        public int Create(IEnvelope _envelope)
        {
            // The envelope master must be an EmployeeContactPersonSchema. Any other object makes
            // this cast throw InvalidCastException before any SQL is built.
            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO SETUP_EMP_CONTACTPERSON(EMP_ID,ECP_SEQUENCENO,ECP_NAME,ECP_CELLNO,ECP_SECONDARY_NO,ECP_RELATIONSHIP,ECP_ADDRESS) VALUES (");
            strBuilder.Append(" '" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "',");

            // The next sequence is worked out before it is appended and is stored back on the
            // schema, so the caller can read the number assigned. For example, if the employee's
            // highest ECP_SEQUENCENO is 4, this row gets 5. If the employee has no rows, it gets
            // 0.
            _EmployeeContactPersonSchema.SequenceNumber = SelectMaxSequenceNumber("SETUP_EMP_CONTACTPERSON", "ECP_SEQUENCENO", _EmployeeContactPersonSchema.EmployeeID);
            strBuilder.Append(_EmployeeContactPersonSchema.SequenceNumber + ",");
            // string.IsNullOrEmpty sends both null and empty values to SQL NULL. Every value
            // except the last ends in a comma.
            strBuilder.Append(string.IsNullOrEmpty(_EmployeeContactPersonSchema.Name) ? "NULL," : "'" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(string.IsNullOrEmpty(_EmployeeContactPersonSchema.CellNumber) ? "NULL," : "'" + _EmployeeContactPersonSchema.CellNumber.Replace("'", "''") + "',");
            strBuilder.Append(string.IsNullOrEmpty(_EmployeeContactPersonSchema.SecondryNo) ? "NULL," : "'" + _EmployeeContactPersonSchema.SecondryNo.Replace("'", "''") + "',");
            strBuilder.Append(string.IsNullOrEmpty(_EmployeeContactPersonSchema.RelationShip) ? "NULL," : "'" + _EmployeeContactPersonSchema.RelationShip.Replace("'", "''") + "',");
            // As the last column, Address closes the VALUES list with ")" instead of a comma, so
            // the column order here must stay in step with the column list above.
            strBuilder.Append(string.IsNullOrEmpty(_EmployeeContactPersonSchema.Address) ? "NULL)" : "'" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "')");

            Database _database = DatabaseFactory.CreateDatabase();
            // Returns the ExecuteNonQuery row count, which is 1 when the single insert succeeds.
            return _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }
        /// <summary>
        /// Inserts into the same main table as Create but with a different column set: city,
        /// country, phone, fax, email and remarks in place of secondary number and relationship,
        /// which are left out of the insert.
        /// </summary>
        public int CreateSecContactPerson(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO SETUP_EMP_CONTACTPERSON(EMP_ID,ECP_SEQUENCENO,ECP_NAME,ECP_CELLNO,ECP_ADDRESS,CTY_ID,CON_ID,ECP_PHONE,ECP_FAXNO,ECP_EMAIL,ECP_REMARKS) VALUES (");
            strBuilder.Append(" '" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "',");

            _EmployeeContactPersonSchema.SequenceNumber = SelectMaxSequenceNumber("SETUP_EMP_CONTACTPERSON", "ECP_SEQUENCENO", _EmployeeContactPersonSchema.EmployeeID);
            strBuilder.Append(_EmployeeContactPersonSchema.SequenceNumber + ",");

            // Unlike Create, these text fields are compared only with string.Empty. An empty
            // string becomes NULL, and any other value is quoted with its single quotes doubled.
            strBuilder.Append(_EmployeeContactPersonSchema.Name == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CellNumber == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.CellNumber.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.Address == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "',");
            // CityID and CountryID are checked against null, not empty. A null becomes SQL NULL,
            // while an empty string is written as an empty quoted literal.
            strBuilder.Append(_EmployeeContactPersonSchema.CityID == null ? "NULL," : "'" + EscapeSqlText(_EmployeeContactPersonSchema.CityID) + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CountryID == null ? "NULL," : "'" + EscapeSqlText(_EmployeeContactPersonSchema.CountryID) + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.PhoneNo == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.PhoneNo.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.FaxNo == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.FaxNo.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.Email == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Email.Replace("'", "''") + "',");
            // Remarks is the last column, so it closes the VALUES list.
            strBuilder.Append(_EmployeeContactPersonSchema.Remarks == string.Empty ? "NULL)" : "'" + _EmployeeContactPersonSchema.Remarks.Replace("'", "''") + "')");

            return _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }

        //implements update functionality

        public int Update(IEnvelope _envelope)
        {
            // Every column is written as a quoted literal with no NULL branch. A null value passed
            // through EscapeSqlText becomes '' because Convert.ToString turns null into an empty
            // string, so an update stores empty strings where Create would store NULL.
            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE SETUP_EMP_CONTACTPERSON SET ");
            strBuilder.Append(" ECP_NAME = '" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(" ECP_CELLNO = '" + EscapeSqlText(_EmployeeContactPersonSchema.CellNumber) + "',");
            strBuilder.Append(" ECP_SECONDARY_NO = '" + EscapeSqlText(_EmployeeContactPersonSchema.SecondryNo) + "',");
            strBuilder.Append(" ECP_RELATIONSHIP = '" + EscapeSqlText(_EmployeeContactPersonSchema.RelationShip) + "',");
            strBuilder.Append(" ECP_ADDRESS = '" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "'");
            // The row is found by EmployeeID plus the SequenceNumber already on the schema, so
            // that number must come from an earlier Create or read. It is numeric and appended
            // unquoted. If no row matches, ExecuteNonQuery returns 0.
            strBuilder.Append(" WHERE EMP_ID ='" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "' AND ECP_SEQUENCENO=" + _EmployeeContactPersonSchema.SequenceNumber + "");

            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());

        }
        /// <summary>
        /// Updates the city, country, phone, fax, email and remarks column set used by
        /// CreateSecContactPerson. ACTION_TAG is left unchanged, unlike
        /// UpdateSecContactPersonActual.
        /// </summary>
        public int UpdateSecContactPerson(IEnvelope _envelope)
        {

            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE SETUP_EMP_CONTACTPERSON SET ");
            strBuilder.Append(" ECP_NAME = '" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(" ECP_CELLNO = '" + EscapeSqlText(_EmployeeContactPersonSchema.CellNumber) + "',");
            strBuilder.Append(" ECP_ADDRESS = '" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "',");
            strBuilder.Append(" CTY_ID = '" + EscapeSqlText(_EmployeeContactPersonSchema.CityID) + "',");
            strBuilder.Append(" CON_ID = '" + EscapeSqlText(_EmployeeContactPersonSchema.CountryID) + "',");
            strBuilder.Append(" ECP_PHONE = '" + EscapeSqlText(_EmployeeContactPersonSchema.PhoneNo) + "',");
            strBuilder.Append(" ECP_FAXNO = '" + EscapeSqlText(_EmployeeContactPersonSchema.FaxNo) + "',");
            strBuilder.Append(" ECP_EMAIL = '" + EscapeSqlText(_EmployeeContactPersonSchema.Email) + "',");
            strBuilder.Append(" ECP_REMARKS = '" + EscapeSqlText(_EmployeeContactPersonSchema.Remarks) + "'");
            strBuilder.Append(" WHERE EMP_ID ='" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "' AND ECP_SEQUENCENO=" + _EmployeeContactPersonSchema.SequenceNumber + "");

            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());

        }

        //implements delete functionality

        public int Delete(IEnvelope _envelope)
        {
            EmployeeContactPersonSchema schema = (EmployeeContactPersonSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();
            // This must run before the DELETE below. DeleteHCMEmpContactPersonTbl reads this same
            // row from SETUP_EMP_CONTACTPERSON to find the employee code for the mapped address
            // row. If it ran afterwards it would find nothing and the mapped row would stay.
            DeleteHCMEmpContactPersonTbl(schema.EmployeeID, schema.SequenceNumber); //for masterdata mapping part

            // Returns only the count removed from the main table. The result of the mapped delete
            // is ignored.
            int lnRecAf = _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_CONTACTPERSON WHERE EMP_ID = '"
                + EscapeSqlText(schema.EmployeeID) + "' AND ECP_SEQUENCENO=" + schema.SequenceNumber + "");

            return lnRecAf;
        }

        /// <summary>
        /// Deletes the main-table row only and leaves the mapped hr_empbasic_address row in place,
        /// unlike Delete.
        /// </summary>
        public int DeletePerson(IEnvelope _envelope)
        {
            EmployeeContactPersonSchema schema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            int lnRecAf = _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_CONTACTPERSON WHERE EMP_ID = '"
                + EscapeSqlText(schema.EmployeeID) + "' AND ECP_SEQUENCENO=" + schema.SequenceNumber + "");

            return lnRecAf;
        }


        //Returns the selected Employee Contact Person in dateset

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Here the envelope master is the employee ID string, not a schema object.
            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // The INNER JOIN to SETUP_EMPLOYEE drops contact rows with no matching employee. The
            // LEFT JOINs keep contacts that have no city or country, and those columns come back
            // as DBNull. Because of SELECT *, columns that share a name across the joined tables
            // appear more than once in the result.
            string _sqlstr = @"SELECT * FROM SETUP_EMP_CONTACTPERSON CP
                            INNER JOIN SETUP_EMPLOYEE EMP ON CP.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON CP.CTY_ID=CTY.CTY_ID
                            LEFT OUTER JOIN SETUP_COUNTRY CON ON CP.CON_ID=CON.CON_ID
                            where CP.EMP_ID= '" + EscapeSqlText(_id.ToString()) + "'";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlstr);

            IEnvelope _envelopeobj = new Envelope();

            _envelopeobj.SetMaster(_dataset);
            return _envelopeobj;

        }
        /// <summary>
        /// Uses the same joins as SelectByID and wraps the DataSet in a new Envelope the same way.
        /// </summary>
        public IEnvelope SelectByEmpIDReport(string empid)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _sqlstr = @"SELECT * FROM SETUP_EMP_CONTACTPERSON CP
                            INNER JOIN SETUP_EMPLOYEE EMP ON CP.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON CP.CTY_ID=CTY.CTY_ID
                            LEFT OUTER JOIN SETUP_COUNTRY CON ON CP.CON_ID=CON.CON_ID
                            where " + empid.ToString();
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlstr);

            IEnvelope _envelopeobj = new Envelope();

            _envelopeobj.SetMaster(_dataset);
            return _envelopeobj;

        }

        public IEnvelope SelectByEmpIDAndSeqNo(string empid, int seqno)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Unlike SelectByID this query has no join to SETUP_EMPLOYEE, so a contact row is
            // returned whether or not its employee record exists. It selects a single contact by
            // employee and sequence.
            string _sqlstr = @"SELECT * FROM SETUP_EMP_CONTACTPERSON CP
                            LEFT OUTER JOIN SETUP_CITY CTY ON CP.CTY_ID=CTY.CTY_ID
                            LEFT OUTER JOIN SETUP_COUNTRY CON ON CP.CON_ID=CON.CON_ID
                            where EMP_ID = '" + EscapeSqlText(empid) + "' AND ECP_SEQUENCENO=" + seqno + "";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlstr);

            IEnvelope _envelopeobj = new Envelope();

            _envelopeobj.SetMaster(_dataset);
            return _envelopeobj;

        }
        public IEnvelope SelectByEmpIDAndSeqNoWithAlias(string empid, int seqno)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // The aliased columns give fixed names such as CONTACT_PERSON_NAME and CITY_TITLE. The
            // CP.*, CTY.* and CON.* that follow also return the raw columns, so both naming styles
            // are present in the same row.
            string _sqlstr = @"SELECT CP.ECP_NAME CONTACT_PERSON_NAME, CP.ECP_CELLNO CONTACT_PERSON_CELL_NO, CP.ECP_ADDRESS CONTACT_PERSON_ADDRESS
                            ,CP.ECP_PHONE CONTACT_PERSON_PHONE,CP.ECP_FAXNO CONTACT_PERSON_FAXNO, CP.ECP_EMAIL CONTACT_PERSON_EMAIL, CP.ECP_REMARKS CONTACT_PERSON_REMARKS
                            ,CTY.CTY_TITLE CITY_TITLE, CON.CON_TITLE COUNTRY_TITLE
                            ,CP.*,CTY.*, CON.* FROM SETUP_EMP_CONTACTPERSON CP
                            LEFT OUTER JOIN SETUP_CITY CTY ON CP.CTY_ID=CTY.CTY_ID
                            LEFT OUTER JOIN SETUP_COUNTRY CON ON CP.CON_ID=CON.CON_ID
                            where EMP_ID = '" + EscapeSqlText(empid) + "' AND ECP_SEQUENCENO=" + seqno + "";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlstr);

            IEnvelope _envelopeobj = new Envelope();

            _envelopeobj.SetMaster(_dataset);
            return _envelopeobj;

        }

        /// <summary>
        /// Selects all the employee contact persons.
        /// </summary>
        /// <param name="_status">Status of the record</param>
        /// <returns>Dataset representing the employee contact persons</returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Runs with no WHERE clause, so it returns every row in the main contact table for all
            // employees.
            string _sqlstr = "SELECT * FROM SETUP_EMP_CONTACTPERSON ";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlstr);

            IEnvelope _envelopeobj = new Envelope();

            _envelopeobj.SetMaster(_dataset);
            return _envelopeobj;
        }

        /// <summary>
        /// Returns the current maximum, not the next number. For stored sequences 0, 1 and 2 this
        /// returns 2, where SelectMaxSequenceNumber would return 3. With no rows, MAX is NULL and
        /// this returns 0.
        /// </summary>
        public int SelecttMaxSequenceNumber(string employeeId)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            object count = _database.ExecuteScalar(CommandType.Text, "SELECT MAX(ECP_SEQUENCENO) FROM SETUP_EMP_CONTACTPERSON WHERE EMP_ID='" + EscapeSqlText(employeeId) + "'");
            if (count != DBNull.Value)
            {
                return Convert.ToInt32(count);
            }
            return 0;
        }

        /// <summary>
        /// Records a requested change as a new row in the pending table, carrying a reference
        /// number, request date, pending remarks and an action tag.
        /// </summary>
        public int CreateSecContactPersonPending(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO SETUP_EMP_CONTPERSON_PENDING(EMP_ID,REF_NO,ECP_SEQUENCENO,ECP_NAME,ECP_CELLNO,ECP_ADDRESS,CTY_ID,CON_ID,ECP_PHONE,ECP_FAXNO,ECP_EMAIL,ECP_REMARKS,REQUEST_DATE,PEN_REMARKS,ACTION_TAG) VALUES (");
            strBuilder.Append(" '" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "',");
            // ReferenceNo identifies the request. DeletesSecPersonFromPending matches on it when
            // it removes this row.
            strBuilder.Append(" '" + EscapeSqlText(_EmployeeContactPersonSchema.ReferenceNo) + "',");

            // The sequence is counted only within the pending table for this employee, so it can
            // differ from the sequence of the main-table row the request is about.
            _EmployeeContactPersonSchema.SequenceNumber = SelectMaxSequenceNumber("SETUP_EMP_CONTPERSON_PENDING", "ECP_SEQUENCENO", _EmployeeContactPersonSchema.EmployeeID);
            strBuilder.Append(_EmployeeContactPersonSchema.SequenceNumber + ",");
            strBuilder.Append(_EmployeeContactPersonSchema.Name == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CellNumber == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.CellNumber.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.Address == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CityID == null ? "NULL," : "'" + EscapeSqlText(_EmployeeContactPersonSchema.CityID) + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CountryID == null ? "NULL," : "'" + EscapeSqlText(_EmployeeContactPersonSchema.CountryID) + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.PhoneNo == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.PhoneNo.Replace("'", "''") + "',"); //PHONE NO
            strBuilder.Append(_EmployeeContactPersonSchema.FaxNo == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.FaxNo.Replace("'", "''") + "',"); //FAX NO
            strBuilder.Append(_EmployeeContactPersonSchema.Email == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Email.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.Remarks == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Remarks.Replace("'", "''") + "',");
            // The GlobalVariableClass.SetDateFormat result is appended with no quotes around it.
            // It must therefore already be a complete date expression, or NULL, for the connected
            // database.
            strBuilder.Append(GlobalVariableClass.SetDateFormat(_EmployeeContactPersonSchema.RequestDate, _database) + ",");
            strBuilder.Append(_EmployeeContactPersonSchema.PendingRemarks == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.PendingRemarks.Replace("'", "''") + "',");
            // ActionTag closes the VALUES list. The union query lists a pending row only while
            // this tag is Submit, Edit or Delete.
            strBuilder.Append(_EmployeeContactPersonSchema.ActionTag == string.Empty ? "NULL)" : "'" + EscapeSqlText(_EmployeeContactPersonSchema.ActionTag) + "')");

            return _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }


        /// <summary>
        /// Copies an approved request into the approved history table, then copies the matching
        /// main-table row into the mapped address table.
        /// </summary>
        public int CreateSecContactPersonApprove(IEnvelope _envelope)
        {

            Database _database = DatabaseFactory.CreateDatabase();

            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO SETUP_EMP_CONTPERSON_APPROVED(EMP_ID,REF_NO,ECP_SEQUENCENO,ECP_NAME,ECP_CELLNO,ECP_ADDRESS,CTY_ID,CON_ID,ECP_PHONE,ECP_FAXNO,ECP_EMAIL,ECP_REMARKS,REQUEST_DATE,APP_REMARKS) VALUES (");
            strBuilder.Append(" '" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "',");
            strBuilder.Append(" '" + EscapeSqlText(_EmployeeContactPersonSchema.ReferenceNo) + "',");

            // The incoming SequenceNumber identifies the main-table row. It is saved here because
            // the next line overwrites it with the approved table's next number, and the mapping
            // call below needs the original value.
            int actualSequenceNumber = _EmployeeContactPersonSchema.SequenceNumber;
            // This overwrites the caller's schema. After this method returns, SequenceNumber holds
            // the approved-history sequence, not the main-table one.
            _EmployeeContactPersonSchema.SequenceNumber = SelectMaxSequenceNumber("SETUP_EMP_CONTPERSON_APPROVED", "ECP_SEQUENCENO", _EmployeeContactPersonSchema.EmployeeID);
            strBuilder.Append(_EmployeeContactPersonSchema.SequenceNumber + ",");
            strBuilder.Append(_EmployeeContactPersonSchema.Name == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CellNumber == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.CellNumber.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.Address == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CityID == null ? "NULL," : "'" + EscapeSqlText(_EmployeeContactPersonSchema.CityID) + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CountryID == null ? "NULL," : "'" + EscapeSqlText(_EmployeeContactPersonSchema.CountryID) + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.PhoneNo == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.PhoneNo.Replace("'", "''") + "',"); //PHONE NO
            strBuilder.Append(_EmployeeContactPersonSchema.FaxNo == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.FaxNo.Replace("'", "''") + "',"); //FAX NO
            strBuilder.Append(_EmployeeContactPersonSchema.Email == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Email.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.Remarks == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Remarks.Replace("'", "''") + "',");
            strBuilder.Append(GlobalVariableClass.SetDateFormat(_EmployeeContactPersonSchema.RequestDate, _database) + ",");
            // PendingRemarks is what fills the APP_REMARKS column, and it closes the VALUES list.
            strBuilder.Append(_EmployeeContactPersonSchema.PendingRemarks == string.Empty ? "NULL)" : "'" + _EmployeeContactPersonSchema.PendingRemarks.Replace("'", "''") + "')");

            int lnRecAf = _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
            // Runs only after the history insert and uses the saved main-table sequence. Its
            // return value, always 1, is discarded, so the method reports only the history insert
            // count.
            InsertHCMEmpContactPersonTbl(_EmployeeContactPersonSchema.EmployeeID, actualSequenceNumber);//for masterdata mapping
            return lnRecAf;
        }

        /// <summary>
        /// Reads one main-table contact row, turns its employee, city and country IDs into codes
        /// with scalar lookups, and inserts one hr_empbasic_address row per row it reads. The
        /// result is always 1.
        /// </summary>
        public int InsertHCMEmpContactPersonTbl(string Emp_ID, int Emp_Seq)
        {
            string sqlcmnd = string.Empty, employeecode = string.Empty, databasenameHRMS = string.Empty;
            string citycode = string.Empty, _countrycode = string.Empty, databasename = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"];

            // The row is chosen by employee ID and sequence. The loop below handles however many
            // rows come back.
            string sqlqry = @"Select * from SETUP_EMP_CONTACTPERSON where EMP_ID = '" + EscapeSqlText(Emp_ID) + "' AND ECP_SEQUENCENO = " + Emp_Seq;
            DataSet ds = new DataSet();
            ds = this.SelectData(sqlqry);
            if (ds != null)
            {
                // A SELECT returns one result table, so Tables[0] is present. When it has no rows,
                // nothing is inserted.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // GetHRMSSingletonValue turns a null or DBNull scalar into an empty
                        // string. A contact with no city or country sends '' as the ID, finds no
                        // match, and ends up with an empty code.
                        employeecode = this.GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + EscapeSqlText(dr["EMP_ID"]) + "'");
                        citycode = this.GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + EscapeSqlText(dr["CTY_ID"]) + "'");
                        _countrycode = this.GetHRMSSingletonValue("Select CON_CODE FROM SETUP_COUNTRY WHERE CON_ID = '" + EscapeSqlText(dr["CON_ID"]) + "'");
                        sqlcmnd = "";
                        sqlcmnd += "INSERT INTO hr_empbasic_address (add_semployee, add_iserialno, add_scellNumber, add_saddress, add_scity, ";
                        sqlcmnd += "add_scountry, add_sphoneno, add_sfaxno, Add_sEmailAdress, add_sremarks) ";
                        sqlcmnd += "Values(";
                        // An empty code is written as NULL, and any other value is quoted. The
                        // same rule applies to the other text columns below, judged on their
                        // ToString form.
                        sqlcmnd += employeecode == string.Empty ? "NULL," : "'" + EscapeSqlText(employeecode) + "',";
                        // The sequence number is numeric, so it goes in unquoted. It becomes
                        // add_iserialno, which DeleteHCMEmpContactPersonTbl later matches on.
                        sqlcmnd += dr["ECP_SEQUENCENO"].ToString() == string.Empty ? "NULL," : "" + dr["ECP_SEQUENCENO"] + ",";
                        sqlcmnd += dr["ECP_CELLNO"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_CELLNO"].ToString().Replace("'", "''") + "',";
                        sqlcmnd += dr["ECP_ADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_ADDRESS"].ToString().Replace("'", "''") + "',";
                        sqlcmnd += citycode == string.Empty ? "NULL," : "'" + citycode.Replace("'", "''") + "',";
                        sqlcmnd += _countrycode == string.Empty ? "NULL," : "'" + _countrycode.Replace("'", "''") + "',";
                        sqlcmnd += dr["ECP_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_PHONE"].ToString().Replace("'", "''") + "',"; //PHONE NO
                        sqlcmnd += dr["ECP_FAXNO"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_FAXNO"].ToString().Replace("'", "''") + "',"; //FAX NO
                        sqlcmnd += dr["ECP_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_EMAIL"].ToString().Replace("'", "''") + "',";
                        sqlcmnd += dr["ECP_REMARKS"].ToString() == string.Empty ? "NULL)" : "'" + dr["ECP_REMARKS"].ToString().Replace("'", "''") + "')";
                        // ExecuteQueryHRMSToHCM runs against the same default database as every
                        // other method here.
                        this.ExecuteQueryHRMSToHCM(sqlcmnd);
                    }
                }
                else
                {
                    ds = null;
                }
            }
            ds = null;

            // Returns 1 whether zero or several rows were inserted.
            return (1);
        }
        /// <summary>
        /// Finds the employee code through the main-table row and deletes the mapped address row
        /// keyed by that code and the sequence. Callers must invoke it before the main row is
        /// removed.
        /// </summary>
        public int DeleteHCMEmpContactPersonTbl(string Emp_ID, int Emp_Seq)
        {
            string sqlqry = string.Empty, employeecode = string.Empty;
            string sqlcmnd = string.Empty, citycode = string.Empty, _countrycode = string.Empty, databasename = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"];

            int result = 0;

            string sqlquery = @"Select * from SETUP_EMP_CONTACTPERSON where EMP_ID = '" + EscapeSqlText(Emp_ID) + "' AND ECP_SEQUENCENO = " + Emp_Seq;
            DataSet ds = new DataSet();
            ds = this.SelectData(sqlquery);
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        employeecode = this.GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + EscapeSqlText(dr["EMP_ID"]) + "'");
                        citycode = this.GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + EscapeSqlText(dr["CTY_ID"]) + "'");
                        _countrycode = this.GetHRMSSingletonValue("Select CON_CODE FROM SETUP_COUNTRY WHERE CON_ID = '" + EscapeSqlText(dr["CON_ID"]) + "'");

                        // Matches on the same employee code and serial number that
                        // InsertHCMEmpContactPersonTbl wrote. If the code lookup returned empty,
                        // the filter compares add_semployee with ''.
                        sqlqry = "DELETE FROM hr_empbasic_address Where add_semployee ='" + employeecode.Replace("'", "''") + "' AND add_iserialno= " + dr["ECP_SEQUENCENO"] + "";
                        result = this.ExecuteQueryHRMSToHCM(sqlqry);
                    }
                }
                else
                {
                    ds = null;
                }
            }
            ds = null;


            // Returns 0 when the main row was not found. Otherwise it returns 1, the fixed value
            // from ExecuteQueryHRMSToHCM, not a count of deleted rows.
            return (result);
        }

        /// <summary>
        /// Records a rejected request in the rejected history table. Unlike approval, it does not
        /// keep the original sequence and does not touch the mapped address table.
        /// </summary>
        public int CreateSecContactPersonReject(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO SETUP_EMP_CONTPERSON_REJECTED(EMP_ID,REF_NO,ECP_SEQUENCENO,ECP_NAME,ECP_CELLNO,ECP_ADDRESS,CTY_ID,CON_ID,ECP_PHONE,ECP_FAXNO,ECP_EMAIL,ECP_REMARKS,REQUEST_DATE,REJ_REMARKS) VALUES (");
            strBuilder.Append(" '" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "',");
            strBuilder.Append(" '" + EscapeSqlText(_EmployeeContactPersonSchema.ReferenceNo) + "',");

            // Overwrites the caller's SequenceNumber with the next number in the rejected table
            // for this employee.
            _EmployeeContactPersonSchema.SequenceNumber = SelectMaxSequenceNumber("SETUP_EMP_CONTPERSON_REJECTED", "ECP_SEQUENCENO", _EmployeeContactPersonSchema.EmployeeID);
            strBuilder.Append(_EmployeeContactPersonSchema.SequenceNumber + ",");
            strBuilder.Append(_EmployeeContactPersonSchema.Name == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CellNumber == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.CellNumber.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.Address == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CityID == null ? "NULL," : "'" + EscapeSqlText(_EmployeeContactPersonSchema.CityID) + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.CountryID == null ? "NULL," : "'" + EscapeSqlText(_EmployeeContactPersonSchema.CountryID) + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.PhoneNo == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.PhoneNo.Replace("'", "''") + "',"); //PHONE NO
            strBuilder.Append(_EmployeeContactPersonSchema.FaxNo == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.FaxNo.Replace("'", "''") + "',"); //FAX NO
            strBuilder.Append(_EmployeeContactPersonSchema.Email == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Email.Replace("'", "''") + "',");
            strBuilder.Append(_EmployeeContactPersonSchema.Remarks == string.Empty ? "NULL," : "'" + _EmployeeContactPersonSchema.Remarks.Replace("'", "''") + "',");
            strBuilder.Append(GlobalVariableClass.SetDateFormat(_EmployeeContactPersonSchema.RequestDate, _database) + ",");
            // PendingRemarks fills the REJ_REMARKS column.
            strBuilder.Append(_EmployeeContactPersonSchema.PendingRemarks == string.Empty ? "NULL)" : "'" + _EmployeeContactPersonSchema.PendingRemarks.Replace("'", "''") + "')");

            return _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }

        /// <summary>
        /// Returns one list per employee that merges the settled main-table rows with the open
        /// pending requests. A status_ column separates the two, and refno_ carries the request
        /// reference.
        /// </summary>
        public IEnvelope SelectActualSecContactUnionPendinByEmpID(IEnvelope _envelope)
        {
            string id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            // Main-table rows are labelled 'Actual', and their refno_ is the constant '0' because
            // they have no request.
            string _sqlstr = @"SELECT CP.EMP_ID,cp.ECP_SEQUENCENO,CP.ECP_REMARKS,CP.ECP_PHONE,CP.ECP_PHONE,CP.ECP_NAME,CP.ECP_FAXNO,
                            CP.ECP_EMAIL,CP.ECP_CELLNO,CP.ECP_ADDRESS,CTY.CTY_ID,CTY.CTY_TITLE,CON.CON_TITLE,CON.CON_ID,
                            'Actual' status_ ,'0' refno_,CP.ACTION_TAG action_	
                             FROM SETUP_EMP_CONTACTPERSON CP
                            INNER JOIN SETUP_EMPLOYEE EMP ON CP.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON CP.CTY_ID=CTY.CTY_ID
                            LEFT OUTER JOIN SETUP_COUNTRY CON ON CP.CON_ID=CON.CON_ID
                            where CP.EMP_ID = '" + EscapeSqlText(id) + @"' AND (CP.ACTION_TAG = '' OR CP.ACTION_TAG is  Null OR CP.ACTION_TAG='Approve' OR CP.ACTION_TAG='Reject')
                            union
                            SELECT CPP.EMP_ID,CPP.ECP_SEQUENCENO,CPP.ECP_REMARKS,CPP.ECP_PHONE,CPP.ECP_PHONE,CPP.ECP_NAME,CPP.ECP_FAXNO,
                            CPP.ECP_EMAIL,CPP.ECP_CELLNO,CPP.ECP_ADDRESS,CTY.CTY_ID,CTY.CTY_TITLE,CON.CON_TITLE,CON.CON_ID,
                            'Pending' status_ ,CPP.REF_NO refno_,CPP.ACTION_TAG action_	 
                            FROM SETUP_EMP_CONTPERSON_PENDING CPP
                            INNER JOIN SETUP_EMPLOYEE EMP ON CPP.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON CPP.CTY_ID=CTY.CTY_ID
                            LEFT OUTER JOIN SETUP_COUNTRY CON ON CPP.CON_ID=CON.CON_ID
                            where CPP.EMP_ID = '" + EscapeSqlText(id) + "' AND (CPP.ACTION_TAG='Submit' OR CPP.ACTION_TAG='Edit' OR CPP.ACTION_TAG='Delete')";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlstr);

            IEnvelope _envelopeobj = new Envelope();

            _envelopeobj.SetMaster(_dataset);
            return _envelopeobj;

        }

        /// <summary>
        /// Rewrites a pending request, including its ACTION_TAG. It matches on employee and
        /// sequence only, not REF_NO, so every pending row with that pair is changed.
        /// </summary>
        public int UpdateSecContactPersonPending(IEnvelope _envelope)
        {

            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE SETUP_EMP_CONTPERSON_PENDING SET ");
            strBuilder.Append(" ECP_NAME = '" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(" ECP_CELLNO = '" + EscapeSqlText(_EmployeeContactPersonSchema.CellNumber) + "',");
            strBuilder.Append(" ECP_ADDRESS = '" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "',");
            strBuilder.Append(" CTY_ID = '" + EscapeSqlText(_EmployeeContactPersonSchema.CityID) + "',");
            strBuilder.Append(" CON_ID = '" + EscapeSqlText(_EmployeeContactPersonSchema.CountryID) + "',");
            strBuilder.Append(" ECP_PHONE = '" + EscapeSqlText(_EmployeeContactPersonSchema.PhoneNo) + "',");
            strBuilder.Append(" ECP_FAXNO = '" + EscapeSqlText(_EmployeeContactPersonSchema.FaxNo) + "',");
            strBuilder.Append(" ECP_EMAIL = '" + EscapeSqlText(_EmployeeContactPersonSchema.Email) + "',");
            strBuilder.Append(" ECP_REMARKS = '" + EscapeSqlText(_EmployeeContactPersonSchema.Remarks) + "',");
            strBuilder.Append(" ACTION_TAG = '" + EscapeSqlText(_EmployeeContactPersonSchema.ActionTag) + "'"); //ACTION_TAG
            strBuilder.Append(" WHERE EMP_ID ='" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "' AND ECP_SEQUENCENO=" + _EmployeeContactPersonSchema.SequenceNumber + "");

            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());

        }

        /// <summary>
        /// Changes only ACTION_TAG on the main row. That tag decides whether the row is listed as
        /// 'Actual' by the union query.
        /// </summary>
        public int UpdateActionTagInActualTable(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            string sql = "UPDATE SETUP_EMP_CONTACTPERSON SET ";
            sql += " ACTION_TAG = '" + EscapeSqlText(_EmployeeContactPersonSchema.ActionTag) + "'";
            sql += " WHERE EMP_ID = '" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "' AND ECP_SEQUENCENO=" + _EmployeeContactPersonSchema.SequenceNumber + "";
            return _database.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// The same as UpdateSecContactPerson but it also sets ACTION_TAG, so one call both applies
        /// the values and changes the row's listing status.
        /// </summary>
        public int UpdateSecContactPersonActual(IEnvelope _envelope)
        {

            EmployeeContactPersonSchema _EmployeeContactPersonSchema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE SETUP_EMP_CONTACTPERSON SET ");
            strBuilder.Append(" ECP_NAME = '" + _EmployeeContactPersonSchema.Name.Replace("'", "''") + "',");
            strBuilder.Append(" ECP_CELLNO = '" + EscapeSqlText(_EmployeeContactPersonSchema.CellNumber) + "',");
            strBuilder.Append(" ECP_ADDRESS = '" + _EmployeeContactPersonSchema.Address.Replace("'", "''") + "',");
            strBuilder.Append(" CTY_ID = '" + EscapeSqlText(_EmployeeContactPersonSchema.CityID) + "',");
            strBuilder.Append(" CON_ID = '" + EscapeSqlText(_EmployeeContactPersonSchema.CountryID) + "',");
            strBuilder.Append(" ECP_PHONE = '" + EscapeSqlText(_EmployeeContactPersonSchema.PhoneNo) + "',");
            strBuilder.Append(" ECP_FAXNO = '" + EscapeSqlText(_EmployeeContactPersonSchema.FaxNo) + "',");
            strBuilder.Append(" ECP_EMAIL = '" + EscapeSqlText(_EmployeeContactPersonSchema.Email) + "',");
            strBuilder.Append(" ECP_REMARKS = '" + EscapeSqlText(_EmployeeContactPersonSchema.Remarks) + "',");
            strBuilder.Append(" ACTION_TAG = '" + EscapeSqlText(_EmployeeContactPersonSchema.ActionTag) + "'"); //ACTION_TAG
            strBuilder.Append(" WHERE EMP_ID ='" + EscapeSqlText(_EmployeeContactPersonSchema.EmployeeID) + "' AND ECP_SEQUENCENO=" + _EmployeeContactPersonSchema.SequenceNumber + "");

            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());

        }

        /// <summary>
        /// Unlike the pending update, this delete also matches REF_NO, so only the request with
        /// that reference is removed.
        /// </summary>
        public int DeletesSecPersonFromPending(IEnvelope _envelope)
        {
            EmployeeContactPersonSchema schema = (EmployeeContactPersonSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            int lnRecAf = _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_CONTPERSON_PENDING WHERE EMP_ID = '"
                + EscapeSqlText(schema.EmployeeID) + "' AND ECP_SEQUENCENO=" + schema.SequenceNumber + " AND REF_NO='" + EscapeSqlText(schema.ReferenceNo) + "'");

            return lnRecAf;
        }

        /// <summary>
        /// Runs any SELECT text against the default database and returns the whole DataSet. The
        /// mapping helpers use it to read main-table rows.
        /// </summary>
        public System.Data.DataSet SelectData(string sqlquery)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteDataSet(CommandType.Text, sqlquery);
        }

        public int ExecuteQueryHRMSToHCM(string sqlquery)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // The statement runs through ExecuteDataSet and the DataSet it returns is thrown away.
            // The method returns 1 whatever the statement affects.
            _database.ExecuteDataSet(CommandType.Text, sqlquery);
            return (1);
        }

        /// <summary>
        /// Formats a date string according to the HCMDatabaseName setting and returns an empty
        /// string whenever no format applies.
        /// </summary>
        public string SetDateFormat(string _fieldvalue)
        {
            string dateString = string.Empty;
            string dateFormat = string.Empty;
            DateTime filterDate = new DateTime();
            // When HCMDatabaseName is "SYBASE", every branch is skipped and the empty string is
            // returned.
            if (!((System.Configuration.ConfigurationManager.AppSettings["HCMDatabaseName"].ToString()) == "SYBASE"))
            {
                if ((System.Configuration.ConfigurationManager.AppSettings["HCMDatabaseName"].ToString()) == "ORACLE")
                {
                    // When HCMDatabaseName is "ORACLE", the ORADateFormat setting is used. If that
                    // setting is blank, the method falls through to an empty result.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["ORADateFormat"].ToString()))
                    {
                        dateFormat = System.Configuration.ConfigurationManager.AppSettings["ORADateFormat"].ToString();
                        if (!string.IsNullOrEmpty(_fieldvalue))
                        {
                            // System.Convert.ToDateTime parses the text with the current culture,
                            // so the input must be in a form that culture accepts.
                            filterDate = System.Convert.ToDateTime(_fieldvalue);
                            // The default DateTime value formats as 01/01/0001 and is treated as
                            // no date, which leaves dateString empty.
                            if (filterDate.ToString("MM/dd/yyyy") != "01/01/0001")
                            {
                                dateString = filterDate.ToString(dateFormat);

                            }
                            return dateString;
                        }
                    }
                }

                else
                {
                    // Any database name other than the two checked above uses the SQLDateFormat
                    // setting.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                    {
                        dateFormat = System.Configuration.ConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                        if (!string.IsNullOrEmpty(_fieldvalue))
                        {
                            filterDate = System.Convert.ToDateTime(_fieldvalue);
                            if (filterDate.ToString("MM/dd/yyyy") != "01/01/0001")
                            {
                                dateString = filterDate.ToString(dateFormat);

                            }
                            return dateString;
                        }
                    }

                }
            }
            // Reached for SYBASE, a blank format setting or empty input, and returns the empty
            // string.
            return dateString;

        }
        public string GetHRMSSingletonValue(string sql)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Convert.ToString gives an empty string both when there is no row and when the value
            // is DBNull. Callers therefore see a missing lookup as "".
            string strResult = Convert.ToString(_database.ExecuteScalar(CommandType.Text, sql));
            return (strResult);
        }
        public int SelectMaxSequenceNumber(string TableName, string FieldName, string employeeId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // TableName and FieldName are joined in as identifiers, which lets the same method
            // serve the main, pending, approved and rejected tables. For example, with
            // ECP_SEQUENCENO values 0 and 1 for an employee, this returns 2.
            object count = _database.ExecuteScalar(CommandType.Text, "SELECT MAX(" + FieldName + ") + 1 AS MAXSEQUENCE FROM " + TableName + " WHERE EMP_ID='" + EscapeSqlText(employeeId) + "'");
            // MAX over no rows is NULL, and NULL + 1 stays NULL, so the scalar comes back as
            // DBNull and the method returns 0. An employee's first row therefore gets sequence 0,
            // and the next gets 1.
            if (count != DBNull.Value)
            {
                return Convert.ToInt32(count);
            }
            return 0;
        }

        //doubles single quotes so a value can be placed inside a quoted SQL literal
        private static string EscapeSqlText(object value)
        {
            // Convert.ToString maps null and DBNull to an empty string, so a missing value becomes
            // ''. For example, O'Brien becomes O''Brien, which reads back as O'Brien once it sits
            // inside a quoted literal.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
