/*
 * Reads and writes employee family-member records through the Enterprise Library Database,
 * building each SQL statement as text and doubling single quotes in the free-text values. The
 * class keeps no state of its own: every method opens the default configured database, and query
 * results come back as a DataSet set as the master of a new Envelope. A record can pass through
 * several tables: the actual family table, a pending table whose action tag marks a self-service
 * request, and approved and rejected copies. A mirror table, hr_empbasic_family, is kept in step
 * after an update, before a delete and after an approval. To do this the code reads the actual row
 * back and turns its ids into codes. Because the mirror step reads the actual table, it has to run
 * while the row is there and already holds the values to copy.
 */
#region NameSpaces, Imports And DefinesRegion
using System;
using System.Data;
using System.Data.OracleClient;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
#endregion
namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Has no fields, so any number of calls can share one instance, and each method opens its own
    /// Database from the default configuration.
    /// </summary>
    class FamilyInfo : IDBFamilyInfo
    {
        /// <summary>
        /// Neither activation nor deactivation is supported, so any caller of Activate or
        /// Deactivate gets a NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Adds one row to SETUP_EMP_FAMILYINFO under a sequence number it works out itself, so the
        /// caller does not supply SequenceNo. It returns the number of rows the insert affected.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            // Both new DateTime() and the parsed string equal DateTime.MinValue, which is what DOB
            // holds when no date was set, and a match writes SQL NULL in place of a date.
            DateTime MINDATE = new DateTime();
            MINDATE = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            Database DB = DatabaseFactory.CreateDatabase();
            // The envelope's master has to be a FamilyInfoSchema, or the cast throws
            // InvalidCastException before any SQL runs.
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            string sqlCommand = "INSERT INTO SETUP_EMP_FAMILYINFO(EMP_ID,EFI_SEQUENCENO,EFI_NAME,RLA_ID,GEN_ID,EFI_NEXTOFKIN,EFI_ISemployee,EFI_SRELATIVE_EMP_ID,EFI_DOB,CTY_ID,BLG_ID,EFI_ADDRESS,EFI_PHONE,EFI_FAXNO,EFI_EMAIL,EFI_REMARKS,CPY_ID) VALUES (";
            sqlCommand = sqlCommand + " '" + MasterSchema.EmployeeID + "',";
            // The next number is fetched before the insert and stored back on the schema, so the
            // caller can read it afterwards. For example, if the employee has rows 1, 2 and 3, the
            // new row gets 4, and an employee with no rows gets 1.
            MasterSchema.SequenceNo = SelectMaxSequenceNumber(MasterSchema.EmployeeID);
            sqlCommand = sqlCommand + " '" + MasterSchema.SequenceNo + "'," ;
            // Doubling quotes keeps a name such as O'Neil inside its literal, where it is written
            // as 'O''Neil'.
            sqlCommand = sqlCommand + " '" + MasterSchema.Name.Replace("'","''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.RelationID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.GenderID + "',";
            // NextOfKin and IsEmployeeCHK are added without quotes, so their string form has to be
            // a literal the column accepts as it stands.
            sqlCommand = sqlCommand + " " + MasterSchema.NextOfKin + ",";
            sqlCommand = sqlCommand + " " + MasterSchema.IsEmployeeCHK + ",";
            sqlCommand = sqlCommand + " '" + MasterSchema.Relativeemployeecode + "',";
            // An unset DOB becomes NULL, and any other date is handed to the shared formatter
            // together with this database.
            if (MasterSchema.DOB==MINDATE)
            {
                sqlCommand = sqlCommand + " NULL ,";
            }
            else
            {
                // The text the formatter returns goes into the VALUES list unchanged, so it has to
                // be a complete date literal or expression for the target database.
                sqlCommand = sqlCommand +GlobalVariableClass.SetDateFormat(MasterSchema.DOB,DB) + ",";
            }
            sqlCommand = sqlCommand + " '" + MasterSchema.CityID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.BloodGroupID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Address.Replace("'","''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.PhoneNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.FaxNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Email.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Remarks.Replace("'", "''") + "',";

            // The current company id is added without quotes as the last value, and the closing
            // parenthesis ends the VALUES list.
            sqlCommand = sqlCommand + Utilities.GetCurrentCompanyID() + ")";




            // ExecuteNonQuery returns the affected row count, so a successful insert gives 1.
            return DB.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }
        /// <summary>
        /// Returns the next free sequence number for an employee, which is one more than the
        /// highest existing EFI_SEQUENCENO. When the employee has no rows, MAX yields NULL, which
        /// reaches this code as DBNull, and the method returns 1.
        /// </summary>
        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            object obj = DB.ExecuteScalar(CommandType.Text, "SELECT MAX(EFI_SEQUENCENO) + 1 AS MAXSEQUENCE FROM SETUP_EMP_FAMILYINFO WHERE EMP_ID='" + employeeId.ToString() + "'");
            // Even with no matching rows the aggregate still returns one row holding NULL, so
            // DBNull, not null, is the value to test.
            if (obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else return 1;
        }
        /// <summary>
        /// Overwrites every editable column of one actual family row, keyed by employee id and
        /// sequence number, and then brings the mirror table row up to date. It returns the row
        /// count from the actual-table update.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            DateTime MINDATE = new DateTime();
            MINDATE = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            Database DB = DatabaseFactory.CreateDatabase();
            // SequenceNo has to be set on the schema already, because unlike Create this method
            // does not assign it.
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            string sqlCommand = "UPDATE SETUP_EMP_FAMILYINFO SET ";
           
            sqlCommand = sqlCommand + " EFI_NAME = '" + MasterSchema.Name.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " RLA_ID = '" + MasterSchema.RelationID + "',";
            sqlCommand = sqlCommand + " GEN_ID = '" + MasterSchema.GenderID + "',";
            sqlCommand = sqlCommand + " EFI_NEXTOFKIN = " + MasterSchema.NextOfKin + ",";
            sqlCommand = sqlCommand + " EFI_ISemployee = " + MasterSchema.IsEmployeeCHK + ",";
            sqlCommand = sqlCommand + " EFI_SRELATIVE_EMP_ID = '" + MasterSchema.Relativeemployeecode + "',";
            // The same DateTime.MinValue test as in Create, written as EFI_DOB = NULL so that
            // clearing the date in the form clears it in the table.
            if (MasterSchema.DOB == MINDATE)
            {
                sqlCommand = sqlCommand + " EFI_DOB = NULL ,";
            }
            else
            {
              sqlCommand = sqlCommand + " EFI_DOB = " + GlobalVariableClass.SetDateFormat(MasterSchema.DOB, DB) + ",";
            }
            sqlCommand = sqlCommand + " CTY_ID = '" + MasterSchema.CityID + "',";
            sqlCommand = sqlCommand + " BLG_ID = '" + MasterSchema.BloodGroupID + "',";
            sqlCommand = sqlCommand + " EFI_ADDRESS = '" + MasterSchema.Address.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_PHONE = '" + MasterSchema.PhoneNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_FAXNO = '" + MasterSchema.FaxNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_EMAIL = '" + MasterSchema.Email.Replace("'", "''") + "',";
            // The last SET item has no trailing comma, because the WHERE clause comes straight
            // after it.
            sqlCommand = sqlCommand + " EFI_REMARKS = '" + MasterSchema.Remarks.Replace("'", "''") + "'";
            // Only a row that matches both the employee id and the sequence number changes, and if
            // none matches the update affects 0 rows without raising an error.
            sqlCommand = sqlCommand + " WHERE EMP_ID = '" + MasterSchema.EmployeeID + "' AND EFI_SEQUENCENO=" + MasterSchema.SequenceNo;
            int result = DB.ExecuteNonQuery(CommandType.Text, sqlCommand);
            // The mirror copy runs after the update, because it reads the actual row back and has
            // to see the new values. Its own return value is ignored.
            UpdateHCMFamilyInfoTbl(MasterSchema.EmployeeID, MasterSchema.SequenceNo);
            return result;
        }
        /// <summary>
        /// Removes one actual family row and its mirror row, and returns the row count from the
        /// actual-table delete.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            Database DB = DatabaseFactory.CreateDatabase();
            // The mirror row has to go first, because DeleteHCMFamilyInfoTbl finds the employee
            // code by reading this same actual row, which would already be gone after the delete
            // below and leave the mirror row in place.
            DeleteHCMFamilyInfoTbl(MasterSchema.EmployeeID, MasterSchema.SequenceNo);
            return DB.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_FAMILYINFO WHERE EMP_ID = '" + MasterSchema.EmployeeID + "' AND EFI_SEQUENCENO=" + MasterSchema.SequenceNo);
        }
        /// <summary>
        /// Returns every actual family row for one employee id, with the raw columns only and no
        /// joins, wrapped in a new Envelope.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Here the envelope's master is the employee id string itself, not a schema object.
            string _id = (string)_envelope.GetMaster();
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_FAMILYINFO WHERE EMP_ID = '" + _id.ToString().Replace("'", "''") + "'");
            IEnvelope _envelopeinner = new Envelope();
            _envelopeinner.SetMaster(dsInner);
            return _envelopeinner;
        }
        /// <summary>
        /// Returns one employee's family rows together with the employee, gender, city, relation
        /// and blood-group columns, for display.
        /// </summary>
        public IEnvelope SelectfamilyInfoByEmpID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            // The inner joins drop any family row whose employee or relation id has no match,
            // while the outer joins keep rows with a missing gender, city or blood group and leave
            // those title columns null.
            string sqlCommand = @"SELECT * FROM SETUP_EMP_FAMILYINFO FI
                            INNER JOIN SETUP_EMPLOYEE EMP ON FI.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON FI.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON FI.CTY_ID=CTY.CTY_ID
                            INNER JOIN SYS_SETUP_EMP_RELATION REL ON FI.RLA_ID=REL.RLA_ID
                            LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLG ON FI.BLG_ID=BLG.BLG_ID
                            WHERE FI.EMP_ID= '" + _id.ToString().Replace("'", "''") + "'";
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelopeinner = new Envelope();

            _envelopeinner.SetMaster(dsInner);

            return _envelopeinner;
        }

        /// <summary>
        /// Runs the same joined query as SelectfamilyInfoByEmpID, but the caller supplies the whole
        /// filter.
        /// </summary>
        public IEnvelope SelectfamilyInfoByEmpIDReport(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            // The master string is placed after WHERE exactly as given, so it has to be a complete
            // condition, for example FI.EMP_ID = '...', and it has to use the FI, EMP, GEN, CTY,
            // REL and BLG aliases defined here.
            string sqlCommand = @"SELECT * FROM SETUP_EMP_FAMILYINFO FI
                            INNER JOIN SETUP_EMPLOYEE EMP ON FI.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON FI.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON FI.CTY_ID=CTY.CTY_ID
                            INNER JOIN SYS_SETUP_EMP_RELATION REL ON FI.RLA_ID=REL.RLA_ID
                            LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLG ON FI.BLG_ID=BLG.BLG_ID
                            WHERE " + _id.ToString() + "";
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelopeinner = new Envelope();

            _envelopeinner.SetMaster(dsInner);

            return _envelopeinner;
        }

        /// <summary>
        /// Returns a single family member, chosen by employee id and sequence number, together with
        /// its lookup titles. The relation join is inner, so a row whose relation id has no match
        /// comes back empty.
        /// </summary>
        public IEnvelope SelectfamilyInfoByEmpIDAndSeqNo(string _empid, int _seqno)
        {
            string sqlCommand = @"SELECT * FROM SETUP_EMP_FAMILYINFO FI
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON FI.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON FI.CTY_ID=CTY.CTY_ID
                            INNER JOIN SYS_SETUP_EMP_RELATION REL ON FI.RLA_ID=REL.RLA_ID
                            LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLG ON FI.BLG_ID=BLG.BLG_ID
                            WHERE EMP_ID = '" + _empid.Replace("'", "''") + "' AND  EFI_SEQUENCENO =" + _seqno + "";
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelopeinner = new Envelope();
            _envelopeinner.SetMaster(dsInner);
            return _envelopeinner;
        }

        /// <summary>
        /// Returns the same single member as SelectfamilyInfoByEmpIDAndSeqNo, but the main fields
        /// come first under readable alias names, followed by every column of each joined table.
        /// </summary>
        public IEnvelope SelectfamilyInfoByEmpIDAndSeqNoWithAlias(string _empid, int _seqno)
        {
            // The alias columns are the names a consumer can bind to without knowing the
            // underlying column names. The table-star lists after them still supply the raw id
            // columns.
            string sqlCommand = @"SELECT FI.EFI_NAME FMILY_MEMBER_NAME, FI.EFI_NEXTOFKIN NEXT_OF_KIN, FI.EFI_DOB DATE_OF_BIRTH, FI.EFI_ADDRESS ADDRESS, FI.EFI_ISemployee ISEMPLOYEECHK
                            , FI.EFI_PHONE PHONE_NO, FI.EFI_FAXNO FAX_NO, FI.EFI_EMAIL EMAIL, FI.EFI_REMARKS REMARKS, FI.EFI_SRELATIVE_EMP_ID Relative_EMP_CODE
                            , GEN.GEN_TITLE GENDER, CTY.CTY_TITLE CITY_TITLE, REL.RLA_TITLE RELATION, BLG.BLG_TITLE BLOOD_GROUP
                            ,FI.*,GEN.*,CTY.*,REL.*,BLG.* 
                            FROM SETUP_EMP_FAMILYINFO FI
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON FI.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON FI.CTY_ID=CTY.CTY_ID
                            INNER JOIN SYS_SETUP_EMP_RELATION REL ON FI.RLA_ID=REL.RLA_ID
                            LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLG ON FI.BLG_ID=BLG.BLG_ID
                            WHERE EMP_ID = '" + _empid.Replace("'", "''") + "' AND  EFI_SEQUENCENO =" + _seqno + "";
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelopeinner = new Envelope();
            _envelopeinner.SetMaster(dsInner);
            return _envelopeinner;
        }

        /// <summary>
        /// Returns every family row of every employee in the actual table, ordered by member name.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_FAMILYINFO ORDER BY EFI_NAME ASC");
            IEnvelope _envelopeinner = new Envelope();
            _envelopeinner.SetMaster(dsInner);

            return _envelopeinner;
        }

        /// <summary>
        /// Unlike SelectMaxSequenceNumber, this returns the highest existing sequence number itself
        /// and not the next one, and 0 when the employee has none. So an employee with rows 1 to 3
        /// gives 3 here and 4 there.
        /// </summary>
        public int SelectNextEmpFamilyInfoSeqNo(string employeeId)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            object obj = DB.ExecuteScalar(CommandType.Text, "SELECT MAX(EFI_SEQUENCENO) FROM SETUP_EMP_FAMILYINFO WHERE EMP_ID='" + employeeId.ToString() + "'");
            if (obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else return 0;
        }

        /// <summary>
        /// Loads the whole blood-group lookup table, ordered by title, for use in selection lists.
        /// </summary>
        public IEnvelope SelectAllBloodGroup()
        {
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_BLOODGROUP ORDER BY BLG_TITLE ASC");
            IEnvelope _envelopeinner = new Envelope();
            _envelopeinner.SetMaster(dsInner);

            return _envelopeinner;
        }

        

        /// <summary>
        /// Loads the whole relation lookup table, ordered by title.
        /// </summary>
        public IEnvelope SelectAllRelations()
        {
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_EMP_RELATION ORDER BY RLA_TITLE ASC");
            IEnvelope _envelopeinner = new Envelope();
            _envelopeinner.SetMaster(dsInner);

            return _envelopeinner;
        }


        /// <summary>
        /// Same as SelectNextEmpFamilyInfoSeqNo, but counts the pending-request table, giving the
        /// highest pending sequence number or 0.
        /// </summary>
        public int SelectNextEmpFamilyInfoSeqNoPending(string employeeId)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            object obj = DB.ExecuteScalar(CommandType.Text, "SELECT MAX(EFI_SEQUENCENO) FROM SETUP_EMP_FAMILYINFO_PENDING WHERE EMP_ID='" + employeeId.ToString() + "'");
            if (obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else return 0;
        }

        /// <summary>
        /// Highest sequence number among this employee's approved copies, or 0 when there are none.
        /// </summary>
        public int SelectNextEmpFamilyInfoSeqNoApprove(string employeeId)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            object obj = DB.ExecuteScalar(CommandType.Text, "SELECT MAX(EFI_SEQUENCENO) FROM SETUP_EMP_FAMILYINFO_APPROVED WHERE EMP_ID='" + employeeId.ToString() + "'");
            if (obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else return 0;
        }

        /// <summary>
        /// Highest sequence number among this employee's rejected copies, or 0 when there are none.
        /// </summary>
        public int SelectNextEmpFamilyInfoSeqNoRejected(string employeeId)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            object obj = DB.ExecuteScalar(CommandType.Text, "SELECT MAX(EFI_SEQUENCENO) FROM SETUP_EMP_FAMILYINFO_REJECTED WHERE EMP_ID='" + employeeId.ToString() + "'");
            if (obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else return 0;
        }

        /// <summary>
        /// Builds one list of an employee's family members that shows settled actual rows next to
        /// the requests still waiting, so a screen can show both in one grid.
        /// </summary>
        public IEnvelope SelectActualfamilyUnionPendinByEmpID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            // Actual rows count as settled when their tag is empty, null, Approve or Reject, and
            // they are marked status 'Actual' with ref no '0'. Pending rows tagged Submit, Edit or
            // Delete are marked 'Pending' and carry their REF_NO. UNION matches columns by
            // position, so both halves have to list the same number of columns in the same order.
            // UNION also drops rows that are exact duplicates.
            string sqlCommand = @"SELECT FI.EMP_ID,FI.EFI_SEQUENCENO,FI.EFI_NAME,FI.EFI_EMAIL,FI.EFI_ADDRESS,FI.EFI_DOB,FI.EFI_ISemployee,FI.EFI_SRELATIVE_EMP_ID,
                            FI.EFI_FAXNO,FI.EFI_NEXTOFKIN,FI.EFI_PHONE,FI.EFI_PHONE,FI.EFI_REMARKS,FI.BLG_ID,BLG.BLG_TITLE,EMP.EMP_CODE,
                            FI.CTY_ID,CTY.CTY_TITLE,FI.GEN_ID,GEN.GEN_TITLE,FI.RLA_ID,REL.RLA_TITLE,'Actual' status_ ,'0' refno_,fi.ACTION_TAG action_
                            FROM SETUP_EMP_FAMILYINFO FI
                            INNER JOIN SETUP_EMPLOYEE EMP ON FI.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON FI.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON FI.CTY_ID=CTY.CTY_ID
                            INNER JOIN SYS_SETUP_EMP_RELATION REL ON FI.RLA_ID=REL.RLA_ID
                            LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLG ON FI.BLG_ID=BLG.BLG_ID
                            WHERE FI.EMP_ID ='" + _id.ToString().Replace("'", "''") + @"' AND (FI.ACTION_TAG = '' OR fi.ACTION_TAG is  Null OR fi.ACTION_TAG='Approve' OR fi.ACTION_TAG='Reject')
                            union
                            SELECT FIP.EMP_ID,FIP.EFI_SEQUENCENO,FIP.EFI_NAME,FIP.EFI_EMAIL,FIP.EFI_ADDRESS,FIP.EFI_DOB,FIP.EFI_ISemployee,FIP.EFI_SRELATIVE_EMP_ID,
                            FIP.EFI_FAXNO,FIP.EFI_NEXTOFKIN,FIP.EFI_PHONE,FIP.EFI_PHONE,FIP.EFI_REMARKS,FIP.BLG_ID,BLG.BLG_TITLE,EMP.EMP_CODE,
                            FIP.CTY_ID,CTY.CTY_TITLE,FIP.GEN_ID,GEN.GEN_TITLE,FIP.RLA_ID,REL.RLA_TITLE,'Pending' status_  ,fip.REF_NO refno_,fip.ACTION_TAG action_
                            FROM SETUP_EMP_FAMILYINFO_PENDING FIP
                            INNER JOIN SETUP_EMPLOYEE EMP ON FIP.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON FIP.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON FIP.CTY_ID=CTY.CTY_ID
                            INNER JOIN SYS_SETUP_EMP_RELATION REL ON FIP.RLA_ID=REL.RLA_ID
                            LEFT OUTER JOIN SETUP_EMP_BLOODGROUP BLG ON FIP.BLG_ID=BLG.BLG_ID
                            WHERE FIP.EMP_ID='" + _id.ToString().Replace("'", "''") + "' AND (FIP.ACTION_TAG='Submit' OR FIP.ACTION_TAG='Edit' OR FIP.ACTION_TAG='Delete')";

            Database DB = DatabaseFactory.CreateDatabase();
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelopeinner = new Envelope();

            _envelopeinner.SetMaster(dsInner);


            return _envelopeinner;
        }

        /// <summary>
        /// Overwrites an existing pending request's fields and its action tag. It matches on
        /// employee id and sequence number only, so every pending row for that member with any ref
        /// no is changed.
        /// </summary>
        public int UpdatePending(IEnvelope _envelope)
        {
            DateTime MINDATE = new DateTime();
            MINDATE = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            Database DB = DatabaseFactory.CreateDatabase();
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            string sqlCommand = "UPDATE SETUP_EMP_FAMILYINFO_PENDING SET ";

            sqlCommand = sqlCommand + " EFI_NAME = '" + MasterSchema.Name.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " RLA_ID = '" + MasterSchema.RelationID + "',";
            sqlCommand = sqlCommand + " GEN_ID = '" + MasterSchema.GenderID + "',";
            sqlCommand = sqlCommand + " EFI_NEXTOFKIN = " + MasterSchema.NextOfKin + ",";
            sqlCommand = sqlCommand + " EFI_ISemployee = " + MasterSchema.IsEmployeeCHK + ",";
            sqlCommand = sqlCommand + " EFI_SRELATIVE_EMP_ID = '" + MasterSchema.Relativeemployeecode + "',";
            if (MasterSchema.DOB == MINDATE)
            {
                sqlCommand = sqlCommand + " EFI_DOB = NULL ,";
            }
            else
            {
                sqlCommand = sqlCommand + " EFI_DOB = " + GlobalVariableClass.SetDateFormat(MasterSchema.DOB, DB) + ",";
            }
            sqlCommand = sqlCommand + " CTY_ID = '" + MasterSchema.CityID + "',";
            sqlCommand = sqlCommand + " BLG_ID = '" + MasterSchema.BloodGroupID + "',";
            sqlCommand = sqlCommand + " EFI_ADDRESS = '" + MasterSchema.Address.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_PHONE = '" + MasterSchema.PhoneNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_FAXNO = '" + MasterSchema.FaxNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_EMAIL = '" + MasterSchema.Email.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_REMARKS = '" + MasterSchema.Remarks.Replace("'", "''") + "',";
            // The tag written here decides which half of SelectActualfamilyUnionPendinByEmpID the
            // row appears in, or whether it appears at all.
            sqlCommand = sqlCommand + " ACTION_TAG = '" + MasterSchema.ActionTag + "'";
            sqlCommand = sqlCommand + " WHERE EMP_ID = '" + MasterSchema.EmployeeID + "' AND EFI_SEQUENCENO=" + MasterSchema.SequenceNo;

            return DB.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        /// <summary>
        /// Records a self-service request in the pending table. The caller supplies the reference
        /// number, the sequence number and the action tag, and the request date is stamped here.
        /// </summary>
        public int CreatePending(IEnvelope _envelope)
        {

            DateTime MINDATE = new DateTime();
            MINDATE = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            Database DB = DatabaseFactory.CreateDatabase();
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            string sqlCommand = "INSERT INTO SETUP_EMP_FAMILYINFO_PENDING(EMP_ID,REF_NO,EFI_SEQUENCENO,EFI_NAME,RLA_ID,GEN_ID,EFI_NEXTOFKIN,EFI_ISemployee,EFI_SRELATIVE_EMP_ID,EFI_DOB,REQUEST_DATE,CTY_ID,BLG_ID,EFI_ADDRESS,EFI_PHONE,EFI_FAXNO,EFI_EMAIL,EFI_REMARKS,PEN_REMARKS,ACTION_TAG,CPY_ID) VALUES (";
            sqlCommand = sqlCommand + " '" + MasterSchema.EmployeeID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.RefrenceNo + "',";
            // No number is worked out here, so the caller has to pass the sequence number of the
            // member being edited or a new one, for example from
            // SelectNextEmpFamilyInfoSeqNoPending.
            sqlCommand = sqlCommand + " '" + MasterSchema.SequenceNo + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Name.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.RelationID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.GenderID + "',";
            sqlCommand = sqlCommand + " " + MasterSchema.NextOfKin + ",";
            sqlCommand = sqlCommand + " " + MasterSchema.IsEmployeeCHK + ",";
            sqlCommand = sqlCommand + " '" + MasterSchema.Relativeemployeecode + "',";
            if (MasterSchema.DOB == MINDATE)
            {
                sqlCommand = sqlCommand + " NULL ,";
            }
            else
            {
                sqlCommand = sqlCommand + GlobalVariableClass.SetDateFormat(MasterSchema.DOB, DB) + ",";
            }
            // REQUEST_DATE takes the server's local clock at the moment of the call, formatted by
            // the same helper as DOB.
            sqlCommand = sqlCommand + " " + GlobalVariableClass.SetDateFormat(DateTime.Now, DB) + ",";
            sqlCommand = sqlCommand + " '" + MasterSchema.CityID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.BloodGroupID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Address.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.PhoneNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.FaxNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Email.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Remarks.Replace("'", "''") + "',";
            // The requester's note goes into PEN_REMARKS, which is separate from the member's own
            // EFI_REMARKS.
            sqlCommand = sqlCommand + " '" + MasterSchema.PendingRemarks.Replace("'", "''") + "',";
            // The action tag is stored as given, and the union query shows only pending rows
            // tagged Submit, Edit or Delete.
            sqlCommand = sqlCommand + " '" + MasterSchema.ActionTag + "',";
            

            sqlCommand = sqlCommand + Utilities.GetCurrentCompanyID() + ")";




            return DB.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        /// <summary>
        /// Writes an approved copy of a request to SETUP_EMP_FAMILYINFO_APPROVED and then adds the
        /// member to the mirror table. The mirror step reads SETUP_EMP_FAMILYINFO, not the approved
        /// table, so a row with this employee id and sequence number has to be in the actual table
        /// already, or nothing is mirrored.
        /// </summary>
        public int CreateFamilyInfoApprove(IEnvelope _envelope)
        {
            DateTime MINDATE = new DateTime();
            MINDATE = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            Database DB = DatabaseFactory.CreateDatabase();
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            string sqlCommand = "INSERT INTO SETUP_EMP_FAMILYINFO_APPROVED(EMP_ID,REF_NO,EFI_SEQUENCENO,EFI_NAME,RLA_ID,GEN_ID,EFI_NEXTOFKIN,EFI_ISemployee,EFI_SRELATIVE_EMP_ID,EFI_DOB,REQUEST_DATE,CTY_ID,BLG_ID,EFI_ADDRESS,EFI_PHONE,EFI_FAXNO,EFI_EMAIL,EFI_REMARKS,APP_REMARKS,CPY_ID) VALUES (";
            sqlCommand = sqlCommand + " '" + MasterSchema.EmployeeID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.RefrenceNo + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.SequenceNo + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Name.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.RelationID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.GenderID + "',";
            sqlCommand = sqlCommand + " " + MasterSchema.NextOfKin + ",";
            sqlCommand = sqlCommand + " " + MasterSchema.IsEmployeeCHK + ",";
            sqlCommand = sqlCommand + " '" + MasterSchema.Relativeemployeecode + "',";
            if (MasterSchema.DOB == MINDATE)
            {
                sqlCommand = sqlCommand + " NULL ,";
            }
            else
            {
                sqlCommand = sqlCommand + GlobalVariableClass.SetDateFormat(MasterSchema.DOB, DB) + ",";
            }
            sqlCommand = sqlCommand + " " + GlobalVariableClass.SetDateFormat(DateTime.Now, DB) + ",";
            sqlCommand = sqlCommand + " '" + MasterSchema.CityID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.BloodGroupID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Address.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.PhoneNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.FaxNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Email.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Remarks.Replace("'", "''") + "',";
            // On an approval the schema's PendingRemarks carries the approver's note, which is
            // stored in APP_REMARKS.
            sqlCommand = sqlCommand + " '" + MasterSchema.PendingRemarks.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + Utilities.GetCurrentCompanyID() + ")";




            // The insert's row count is what the method returns, and the mirror insert below
            // always reports 1 whatever it did.
            int result = DB.ExecuteNonQuery(CommandType.Text, sqlCommand);

            InsertHCMFamilyInfoTbl(MasterSchema.EmployeeID, MasterSchema.SequenceNo);

            return result;
        }
        /// <summary>
        /// Writes a rejected copy of a request to SETUP_EMP_FAMILYINFO_REJECTED. It does not touch
        /// the mirror table or the actual table.
        /// </summary>
        public int CreateFamilyInfoReject(IEnvelope _envelope)
        {
            DateTime MINDATE = new DateTime();
            MINDATE = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            Database DB = DatabaseFactory.CreateDatabase();
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            string sqlCommand = "INSERT INTO SETUP_EMP_FAMILYINFO_REJECTED(EMP_ID,REF_NO,EFI_SEQUENCENO,EFI_NAME,RLA_ID,GEN_ID,EFI_NEXTOFKIN,EFI_ISemployee,EFI_SRELATIVE_EMP_ID,EFI_DOB,REQUEST_DATE,CTY_ID,BLG_ID,EFI_ADDRESS,EFI_PHONE,EFI_FAXNO,EFI_EMAIL,EFI_REMARKS,REJ_REMARKS,CPY_ID) VALUES (";
            sqlCommand = sqlCommand + " '" + MasterSchema.EmployeeID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.RefrenceNo + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.SequenceNo + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Name.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.RelationID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.GenderID + "',";
            sqlCommand = sqlCommand + " " + MasterSchema.NextOfKin + ",";
            sqlCommand = sqlCommand + " " + MasterSchema.IsEmployeeCHK + ",";
            sqlCommand = sqlCommand + " '" + MasterSchema.Relativeemployeecode + "',";
            if (MasterSchema.DOB == MINDATE)
            {
                sqlCommand = sqlCommand + " NULL ,";
            }
            else
            {
                sqlCommand = sqlCommand + GlobalVariableClass.SetDateFormat(MasterSchema.DOB, DB) + ",";
            }
            sqlCommand = sqlCommand + " " + GlobalVariableClass.SetDateFormat(DateTime.Now, DB) + ",";
            sqlCommand = sqlCommand + " '" + MasterSchema.CityID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.BloodGroupID + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Address.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.PhoneNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.FaxNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Email.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " '" + MasterSchema.Remarks.Replace("'", "''") + "',";
            // Here PendingRemarks fills the REJ_REMARKS column.
            sqlCommand = sqlCommand + " '" + MasterSchema.PendingRemarks.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + Utilities.GetCurrentCompanyID() + ")";




            return DB.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        /// <summary>
        /// Changes only the ACTION_TAG of one actual row. Setting it to anything other than empty,
        /// null, Approve or Reject removes the row from the 'Actual' half of the union query.
        /// </summary>
        public int UpdateActionTagInActualTable(IEnvelope _envelope)
        {
            Database DB = DatabaseFactory.CreateDatabase();

            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();


            string sqlCommand = "UPDATE SETUP_EMP_FAMILYINFO SET ";




            sqlCommand = sqlCommand + " ACTION_TAG = '" + MasterSchema.ActionTag + "'";
            sqlCommand = sqlCommand + " WHERE EMP_ID = '" + MasterSchema.EmployeeID + "' AND EFI_SEQUENCENO=" + MasterSchema.SequenceNo;
            return DB.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }
        /// <summary>
        /// Removes one pending request. Because REF_NO is part of the match, other requests for the
        /// same family member under different reference numbers stay.
        /// </summary>
        public int DeleteFromPending(IEnvelope _envelope)
        {
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            Database DB = DatabaseFactory.CreateDatabase();
            return DB.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_FAMILYINFO_PENDING WHERE EMP_ID = '" + MasterSchema.EmployeeID + "' AND EFI_SEQUENCENO=" + MasterSchema.SequenceNo + " AND REF_NO='" +MasterSchema.RefrenceNo + "'");
        }
        /// <summary>
        /// Like Update, but also writes ACTION_TAG. It does not call the mirror update, so
        /// hr_empbasic_family is left unchanged by this method.
        /// </summary>
        public int UpdateFamilyInfoInActualTable(IEnvelope _envelope)
        {
            DateTime MINDATE = new DateTime();
            MINDATE = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            Database DB = DatabaseFactory.CreateDatabase();
            FamilyInfoSchema MasterSchema = (FamilyInfoSchema)_envelope.GetMaster();
            string sqlCommand = "UPDATE SETUP_EMP_FAMILYINFO SET ";

            sqlCommand = sqlCommand + " EFI_NAME = '" + MasterSchema.Name.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " RLA_ID = '" + MasterSchema.RelationID + "',";
            sqlCommand = sqlCommand + " GEN_ID = '" + MasterSchema.GenderID + "',";
            sqlCommand = sqlCommand + " EFI_NEXTOFKIN = " + MasterSchema.NextOfKin + ",";
            sqlCommand = sqlCommand + " EFI_ISemployee = " + MasterSchema.IsEmployeeCHK + ",";
            sqlCommand = sqlCommand + " EFI_SRELATIVE_EMP_ID = '" + MasterSchema.Relativeemployeecode + "',";
            if (MasterSchema.DOB == MINDATE)
            {
                sqlCommand = sqlCommand + " EFI_DOB = NULL ,";
            }
            else
            {
                sqlCommand = sqlCommand + " EFI_DOB = " + GlobalVariableClass.SetDateFormat(MasterSchema.DOB, DB) + ",";
            }
            sqlCommand = sqlCommand + " CTY_ID = '" + MasterSchema.CityID + "',";
            sqlCommand = sqlCommand + " BLG_ID = '" + MasterSchema.BloodGroupID + "',";
            sqlCommand = sqlCommand + " EFI_ADDRESS = '" + MasterSchema.Address.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_PHONE = '" + MasterSchema.PhoneNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_FAXNO = '" + MasterSchema.FaxNo.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_EMAIL = '" + MasterSchema.Email.Replace("'", "''") + "',";
            sqlCommand = sqlCommand + " EFI_REMARKS = '" + MasterSchema.Remarks.Replace("'", "''") + "',";
            // The tag's quotes are doubled like the other text fields before it is stored.
            sqlCommand = sqlCommand + " ACTION_TAG = '" + MasterSchema.ActionTag.Replace("'", "''") + "'";
            sqlCommand = sqlCommand + " WHERE EMP_ID = '" + MasterSchema.EmployeeID + "' AND EFI_SEQUENCENO=" + MasterSchema.SequenceNo;
            return DB.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        #region HCM to HRMS Family Info Tbl  "hr_EmpBasic_Family"

        /// <summary>
        /// Copies one actual family row into hr_empbasic_family, turning each foreign id into the
        /// code or short description that table holds. It returns 1 whether or not a row was found.
        /// </summary>
        public int InsertHCMFamilyInfoTbl(string Emp_ID, int Emp_Seq)
        {
            string sqlCommand1 = string.Empty;
            string EmpCode = string.Empty;
            string Gender_Code = string.Empty;
            string Value = string.Empty;
            // The DatabaseNameHRMS setting has to be present, because ToUpper is called on it
            // further down and a missing key gives null.
            string DatabaseName = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"];
            // The source row is read back from the actual table by employee id and sequence
            // number, which is why the actual row has to exist before this runs.
            string sqlCommand = "Select * from SETUP_EMP_FAMILYINFO where EMP_ID= " + "'" + Emp_ID + "'" + " AND EFI_SEQUENCENO=" + Emp_Seq;
            DataSet ds = new DataSet();
            ds = SelectData(sqlCommand);


            if (ds != null)
            {
                // Only the first table of the DataSet is used. With zero rows nothing is inserted
                // and the method still returns 1.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string EMP_CODE1 = string.Empty;
                    string CTY_CODE = string.Empty;
                    string BLG_CODE = string.Empty;
                    string GEN_CODE = string.Empty;
                    string RLA_SHORTDESC = string.Empty;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // Each lookup returns an empty string when no row matches or the value is
                        // NULL, and the statement below writes that as SQL NULL.
                        EMP_CODE1 = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString() + "'");
                        CTY_CODE = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString() + "'");
                        BLG_CODE = GetHRMSSingletonValue("Select BLG_CODE FROM SETUP_EMP_BLOODGROUP WHERE BLG_ID = '" + dr["BLG_ID"].ToString() + "'");
                        GEN_CODE = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + dr["GEN_ID"].ToString() + "'");
                        RLA_SHORTDESC = GetHRMSSingletonValue("Select RLA_SHORTDESC FROM SYS_SETUP_EMP_RELATION WHERE RLA_ID = '" + dr["RLA_ID"].ToString() + "'");
                        // The INSERT text is added to sqlCommand1, which starts out empty, so for
                        // the single row the key normally selects it holds exactly one statement.
                        sqlCommand1 = sqlCommand1 + "INSERT INTO hr_empbasic_family (fam_semployee, fam_iserialno, fam_sname, fam_srelation, fam_ssex, ";
                        sqlCommand1 = sqlCommand1 + "fam_inexttokin,Fam_EFI_ISEmployee,Fam_EFI_SRELATIVE_EMP_ID,fam_datebirth, fam_splacebirth, fam_sbloodgroup, fam_saddress,fam_scontactno,fam_sfax,fam_semail,fam_sremarks) ";
                        sqlCommand1 = sqlCommand1 + "Values(";
                        // The employee code, not the internal employee id, fills fam_semployee,
                        // and the update and delete methods later match on that column.
                        sqlCommand1 = sqlCommand1 + (EMP_CODE1 == string.Empty ? "NULL," : "'" + EMP_CODE1 + "',");
                        // DBNull.ToString() gives an empty string, so any NULL column in the
                        // source row becomes SQL NULL in the mirror.
                        sqlCommand1 = sqlCommand1 + (dr["EFI_SEQUENCENO"].ToString() == string.Empty ? "NULL," : dr["EFI_SEQUENCENO"] + ",");
                        sqlCommand1 = sqlCommand1 + (dr["EFI_NAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_NAME"].ToString().Replace("'", "''") + "',");
                        sqlCommand1 = sqlCommand1 + (RLA_SHORTDESC == string.Empty ? "NULL," : "'" + RLA_SHORTDESC.Replace("'", "''") + "',");
                        sqlCommand1 = sqlCommand1 + (GEN_CODE == string.Empty ? "NULL," : "'" + GEN_CODE.Replace("'", "''") + "',");
                        sqlCommand1 = sqlCommand1 + (dr["EFI_NEXTOFKIN"].ToString() == string.Empty ? "NULL," : dr["EFI_NEXTOFKIN"] + ",");
                        sqlCommand1 = sqlCommand1 + (dr["EFI_ISEmployee"].ToString() == string.Empty ? "NULL," : dr["EFI_ISEmployee"] + ",");
                        sqlCommand1 = sqlCommand1 + (dr["EFI_SRELATIVE_EMP_ID"].ToString() == string.Empty ? "NULL," : dr["EFI_SRELATIVE_EMP_ID"] + ",");
                        if (DatabaseName.ToUpper() == "ORACLE")
                        {
                            // Only the date part of the stored DOB is passed to the
                            // single-argument formatter, so any time of day is dropped.
                            sqlCommand1 = sqlCommand1 + (dr["EFI_DOB"].ToString() == string.Empty ? "NULL," : GlobalVariableClass.SetDateFormat(Convert.ToDateTime(dr["EFI_DOB"].ToString()).Date) + ",");
                        }
                        else
                        {
                            sqlCommand1 = sqlCommand1 + (dr["EFI_DOB"].ToString() == string.Empty ? "NULL," : GlobalVariableClass.SetDateFormat(Convert.ToDateTime(dr["EFI_DOB"].ToString()).Date) + ",");
                        }



                        sqlCommand1 = sqlCommand1 + (CTY_CODE == string.Empty ? "NULL," : "'" + CTY_CODE.Replace("'", "''") + "',");
                        sqlCommand1 = sqlCommand1 + (BLG_CODE == string.Empty ? "NULL," : "'" + BLG_CODE.Replace("'", "''") + "',");
                        sqlCommand1 = sqlCommand1 + (dr["EFI_ADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_ADDRESS"].ToString().Replace("'", "''") + "',");
                        sqlCommand1 = sqlCommand1 + (dr["EFI_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_PHONE"].ToString().Replace("'", "''") + "',");
                        sqlCommand1 = sqlCommand1 + (dr["EFI_FAXNO"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_FAXNO"].ToString().Replace("'", "''") + "',");
                        sqlCommand1 = sqlCommand1 + (dr["EFI_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_EMAIL"].ToString().Replace("'", "''") + "',");
                        // The last value closes the VALUES list with a parenthesis instead of a
                        // comma.
                        sqlCommand1 = sqlCommand1 + (dr["EFI_REMARKS"].ToString() == string.Empty ? "NULL)" : "'" + dr["EFI_REMARKS"].ToString().Replace("'", "''") + "')");
                        // Each statement is sent as soon as its row is built. A failure throws
                        // here and stops the loop, with no retry.
                        ExecuteQueryHRMSToHCM(sqlCommand1);
                    }
                }
                else
                {
                    ds = null;
                }
            }
            ds = null;
            return 1;
        }

        /// <summary>
        /// Rewrites the mirror row of one actual family row with that row's current values, found
        /// by employee code and serial number. It returns 1 whether or not anything matched.
        /// </summary>
        public int UpdateHCMFamilyInfoTbl(string Emp_ID, int Emp_Seq)
        {
            string sqlCommand = string.Empty;
            string sqlCommand1 = string.Empty;
            string EmpCode = string.Empty;
            string Gender_Code = string.Empty;
            string Value = string.Empty;
            string DatabaseName = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"];

            sqlCommand = "Select * from SETUP_EMP_FAMILYINFO where EMP_ID= " + "'" + Emp_ID + "'" + " AND EFI_SEQUENCENO=" + Emp_Seq;
            DataSet ds = new DataSet();
            ds = SelectData(sqlCommand);




            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string EMP_CODE1 = string.Empty;
                    string CTY_CODE = string.Empty;
                    string BLG_CODE = string.Empty;
                    string GEN_CODE = string.Empty;
                    string RLA_SHORTDESC = string.Empty;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        EMP_CODE1 = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString() + "'");
                        CTY_CODE = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString() + "'");
                        BLG_CODE = GetHRMSSingletonValue("Select BLG_CODE FROM SETUP_EMP_BLOODGROUP WHERE BLG_ID = '" + dr["BLG_ID"].ToString() + "'");
                        GEN_CODE = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + dr["GEN_ID"].ToString() + "'");
                        RLA_SHORTDESC = GetHRMSSingletonValue("Select RLA_SHORTDESC FROM SYS_SETUP_EMP_RELATION WHERE RLA_ID = '" + dr["RLA_ID"].ToString() + "'");
                        // The command is rebuilt from scratch for each source row, unlike the
                        // INSERT, which adds to its text.
                        sqlCommand = "UPDATE hr_empbasic_family SET ";

                        sqlCommand = sqlCommand + "fam_sname = ";
                        sqlCommand = sqlCommand + (dr["EFI_NAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_NAME"].ToString().Replace("'", "''") + "',");

                        sqlCommand = sqlCommand + "fam_srelation = ";
                        sqlCommand = sqlCommand + (RLA_SHORTDESC == string.Empty ? "NULL," : "'" + RLA_SHORTDESC.Replace("'", "''") + "',");

                        sqlCommand = sqlCommand + "fam_ssex = ";
                        sqlCommand = sqlCommand + (GEN_CODE == string.Empty ? "NULL," : "'" + GEN_CODE.Replace("'", "''") + "',");

                        if (DatabaseName.ToUpper() == "ORACLE")
                        {
                            sqlCommand = sqlCommand + "fam_datebirth = ";
                            // Here the date comes from the local SetDateFormat and is wrapped in
                            // quotes. When that method returns an empty string, for example under
                            // the SYBASE setting, the column receives an empty string literal
                            // instead of NULL.
                            sqlCommand = sqlCommand + (dr["EFI_DOB"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',");
                        }
                        else
                        {
                            sqlCommand = sqlCommand + "fam_datebirth = ";
                            sqlCommand = sqlCommand + (dr["EFI_DOB"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',");
                        }



                        sqlCommand = sqlCommand + "fam_inexttokin = ";
                        sqlCommand = sqlCommand + (dr["EFI_NEXTOFKIN"].ToString() == string.Empty ? "NULL," : dr["EFI_NEXTOFKIN"] + ",");
                        sqlCommand = sqlCommand + "Fam_EFI_ISEmployee = ";
                        sqlCommand = sqlCommand + (dr["EFI_ISEmployee"].ToString() == string.Empty ? "NULL," : dr["EFI_ISEmployee"] + ",");
                        sqlCommand = sqlCommand + "Fam_EFI_SRELATIVE_EMP_ID = ";
                        sqlCommand = sqlCommand + (dr["EFI_SRELATIVE_EMP_ID"].ToString() == string.Empty ? "NULL," : dr["EFI_SRELATIVE_EMP_ID"] + ",");
                        sqlCommand = sqlCommand + "fam_splacebirth = ";
                        sqlCommand = sqlCommand + (CTY_CODE == string.Empty ? "NULL," : "'" + CTY_CODE.Replace("'", "''") + "',");

                        sqlCommand = sqlCommand + "fam_sbloodgroup = ";
                        sqlCommand = sqlCommand + (BLG_CODE == string.Empty ? "NULL," : "'" + BLG_CODE.Replace("'", "''") + "',");

                        sqlCommand = sqlCommand + "fam_saddress = ";
                        sqlCommand = sqlCommand + (dr["EFI_ADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_ADDRESS"].ToString().Replace("'", "''") + "',");
                        sqlCommand = sqlCommand + "fam_scontactno = ";
                        sqlCommand = sqlCommand + (dr["EFI_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_PHONE"].ToString().Replace("'", "''") + "',");

                        sqlCommand = sqlCommand + "fam_sfax = ";
                        sqlCommand = sqlCommand + (dr["EFI_FAXNO"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_FAXNO"].ToString().Replace("'", "''") + "',");

                        sqlCommand = sqlCommand + "fam_semail = ";
                        sqlCommand = sqlCommand + (dr["EFI_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_EMAIL"].ToString().Replace("'", "''") + "',");

                        sqlCommand = sqlCommand + "fam_sremarks = ";
                        sqlCommand = sqlCommand + (dr["EFI_REMARKS"].ToString() == string.Empty ? "NULL" : "'" + dr["EFI_REMARKS"].ToString().Replace("'", "''") + "'");

                        // The mirror row is matched by employee code and FAM_ISERIALNO equal to
                        // the sequence number. If the lookup found no code, the condition compares
                        // with '' and updates nothing.
                        sqlCommand = sqlCommand + " Where fam_semployee = '" + EMP_CODE1.Replace("'", "''") + "' AND " + "FAM_ISERIALNO= " + dr["EFI_SEQUENCENO"];

                        ExecuteQueryHRMSToHCM(sqlCommand);
                    }
                }
                else
                {
                    ds = null;
                }
            }
            ds = null;
            return 1;
        }

        #region Delete Whole Record
        /// <summary>
        /// Deletes the mirror row that belongs to one actual family row. It has to run while the
        /// actual row still exists, because the employee code is taken from it.
        /// </summary>
        public int DeleteHCMFamilyInfoTbl(string Emp_ID, int Emp_Seq)
        {
            string sqlCommand = string.Empty;
            string sqlCommand1 = string.Empty;
            string EmpCode = string.Empty;
            string Gender_Code = string.Empty;
            string Value = string.Empty;
            string DatabaseName = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"];
            int result = 0;

            sqlCommand = "Select * from SETUP_EMP_FAMILYINFO where EMP_ID= " + "'" + Emp_ID + "'" + " AND EFI_SEQUENCENO=" + Emp_Seq;
            DataSet ds = new DataSet();
            ds = SelectData(sqlCommand);
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string EMP_CODE1 = string.Empty;
                    string CTY_CODE = string.Empty;
                    string BLG_CODE = string.Empty;
                    string GEN_CODE = string.Empty;
                    string RLA_SHORTDESC = string.Empty;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {


                        EMP_CODE1 = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString() + "'");
                        CTY_CODE = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString() + "'");
                        BLG_CODE = GetHRMSSingletonValue("Select BLG_CODE FROM SETUP_EMP_BLOODGROUP WHERE BLG_ID = '" + dr["BLG_ID"].ToString() + "'");
                        GEN_CODE = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + dr["GEN_ID"].ToString() + "'");
                        RLA_SHORTDESC = GetHRMSSingletonValue("Select RLA_SHORTDESC FROM SYS_SETUP_EMP_RELATION WHERE RLA_ID = '" + dr["RLA_ID"].ToString() + "'");
                        // Only the employee code and the sequence number go into the delete
                        // condition.
                        sqlCommand = "DELETE FROM hr_empbasic_family Where fam_semployee ='" + EMP_CODE1.Replace("'", "''") + "' AND fam_iserialno= " + dr["EFI_SEQUENCENO"];


                        // The result is the helper's fixed 1 once a row has been processed, and it
                        // stays 0 when the actual row was not found.
                        result = ExecuteQueryHRMSToHCM(sqlCommand);
                    }
                }
                else
                {
                    ds = null;
                }
            }
            ds = null;
            return result;
        }
        #endregion
        #region HRMS Methods
        /// <summary>
        /// Returns the first column of the first row as a string. Convert.ToString turns a null
        /// result (no row) or DBNull (a NULL value) into an empty string, and the mirror builders
        /// test for that empty string.
        /// </summary>
        public string GetHRMSSingletonValue(string sql)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            string value;

            value = Convert.ToString(DB.ExecuteScalar(CommandType.Text, sql));
            return value;
        }
        /// <summary>
        /// Runs a query on the default database and returns its full result, with no change to the
        /// SQL text.
        /// </summary>
        public DataSet SelectData(string sqlquery)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            return DB.ExecuteDataSet(CommandType.Text, sqlquery);
        }

        /// <summary>
        /// Sends an INSERT, UPDATE or DELETE through ExecuteDataSet and discards the result. It
        /// returns 1 when the call completes, and any database error is thrown to the caller.
        /// </summary>
        public int ExecuteQueryHRMSToHCM(string sqlquery)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            DataSet obj = DB.ExecuteDataSet(CommandType.Text, sqlquery);
            return 1;
        }

        /// <summary>
        /// Turns a stored date string into the text the mirror UPDATE quotes, using a date format
        /// from configuration chosen by HCMDatabaseName. It returns an empty string under SYBASE,
        /// when the format setting or the value is empty, and for DateTime.MinValue.
        /// </summary>
        public string SetDateFormat(string _fieldvalue)
        {
            string _resultDateFormat = string.Empty;
            string _setFormat = string.Empty;
            DateTime tempdate = new DateTime();
            // The HCMDatabaseName key has to exist, because ToString on a missing key throws
            // NullReferenceException. The SYBASE branch leaves the result empty.
            if (System.Configuration.ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "SYBASE")
            {

            }
            else
            {
                if (System.Configuration.ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                {
                    // For ORACLE, ORADateFormat has to exist as well. If it is empty, the method
                    // falls through and returns an empty string.
                    if (!(string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["ORADateFormat"].ToString())))
                    {
                        _setFormat = System.Configuration.ConfigurationManager.AppSettings["ORADateFormat"].ToString();
                        if (!(string.IsNullOrEmpty(_fieldvalue)))
                        {
                            tempdate = Convert.ToDateTime(_fieldvalue);
                            // A date that prints as 01/01/0001 is the unset value, and it gives an
                            // empty result instead of a formatted minimum date.
                            if (tempdate.ToString("MM/dd/yyyy") == "01/01/0001")
                            {

                            }
                            else
                            {
                                // For example, with a format setting of dd-MMM-yyyy and a stored
                                // value of 15 March 1990, the result is 15-Mar-1990.
                                _resultDateFormat = tempdate.ToString(_setFormat);
                            }
                            return _resultDateFormat;
                        }
                    }
                }
                else
                {
                    // Any value other than SYBASE or ORACLE uses the SQLDateFormat key, which also
                    // has to be present.
                    if (!(string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["SQLDateFormat"].ToString())))
                    {
                        _setFormat = System.Configuration.ConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                        if (!(string.IsNullOrEmpty(_fieldvalue)))
                        {
                            tempdate = Convert.ToDateTime(_fieldvalue);
                            if (tempdate.ToString("MM/dd/yyyy") == "01/01/0001")
                            {

                            }
                            else
                            {
                                _resultDateFormat = tempdate.ToString(_setFormat);
                            }
                            return _resultDateFormat;
                        }
                    }
                }
            }
            // Reached under SYBASE, when a format setting is empty or when the value is empty, so
            // the result is an empty string.
            return _resultDateFormat;
        }

        #endregion

        #endregion

        /// <summary>
        /// Lists every employee's code and first name, ordered by code, for use in selection lists.
        /// </summary>
        public IEnvelope EMPCODE(RecordStatus _status)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            string _select = "SELECT EMP_CODE,EMP_FIRSTNAME from SETUP_EMPLOYEE  ORDER BY EMP_CODE ASC";
            DataSet dsInner = DB.ExecuteDataSet(CommandType.Text, _select);
            IEnvelope _envelopeinner = new Envelope();
            _envelopeinner.SetMaster(dsInner);

            return _envelopeinner;
        }

    }
}
