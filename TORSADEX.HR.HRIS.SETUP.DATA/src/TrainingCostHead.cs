/*
 * Maps training cost heads to the SETUP_TRAININGCOSTHEAD table using plain-text SQL against the
 * Enterprise Library default database. Write methods read either a TrainingCostHeadSchema or an ID
 * string from the envelope's master. They build each statement by concatenation with single quotes
 * doubled, and return the affected row count. Read methods wrap the resulting DataSet in a new
 * Envelope.
 */
#region NameSpaces used

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class TrainingCostHead : IDBTrainingCostHead
    {
        #region IDBTrainingCostHead Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            TrainingCostHeadSchema _item = (TrainingCostHeadSchema)_envelope.GetMaster();

            // There is no column list, so the values must follow the table's column order: ID,
            // code, title, then company ID.
            string _strQuery = "INSERT INTO SETUP_TRAININGCOSTHEAD VALUES (";
            _strQuery = _strQuery + " '" + EscapeSql(_item.TrainingCostID) + "',";
            // Code and title must be non-null here, because Replace on null throws; only the ID
            // goes through EscapeSql.
            _strQuery = _strQuery + " '" + _item.TrainingCostCode.Replace("'", "''") + "',";
            _strQuery = _strQuery + " '" + _item.TrainingCostTitle.Replace("'", "''") + "',";
            // The company ID is appended without quotes, as a numeric literal.
            _strQuery = _strQuery + Utilities.GetCurrentCompanyID() + ")";

            Database _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());
        }

        public int Update(IEnvelope _envelope)
        {
            TrainingCostHeadSchema _item = (TrainingCostHeadSchema)_envelope.GetMaster();

            string _strQuery = "UPDATE SETUP_TRAININGCOSTHEAD SET ";
            _strQuery = _strQuery + " TCH_CODE = '" + _item.TrainingCostCode.Replace("'", "''") + "',"; 
            _strQuery = _strQuery + " TCH_TITLE = '" + _item.TrainingCostTitle.Replace("'", "''") + "'";
            // Only code and title change, and the row is matched by ID alone, so zero is returned
            // when no row has that ID.
            _strQuery = _strQuery + " WHERE TCH_ID = '" + EscapeSql(_item.TrainingCostID) + "'";

            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());
        }

        public int Delete(IEnvelope _envelope)
        {
            // Unlike Create and Update, the master here is the bare ID string, not a schema
            // object.
            string _strCode = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();


            return _database.ExecuteNonQuery(CommandType.Text, ("DELETE FROM SETUP_TRAININGCOSTHEAD WHERE TCH_ID = '" + EscapeSql(_strCode) + "'"));
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _strCode = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text,
                ("SELECT * FROM SETUP_TRAININGCOSTHEAD WHERE TCH_ID = '" + EscapeSql(_strCode) + "'"));

            // An ID with no matching row still yields a DataSet, holding an empty table.
            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, ("SELECT * FROM SETUP_TRAININGCOSTHEAD ORDER BY TCH_TITLE ASC"));

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        #endregion

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil; null stays null, which string
        /// concatenation then turns into an empty quoted value.
        /// </summary>
        private static string EscapeSql(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }
    }
}
