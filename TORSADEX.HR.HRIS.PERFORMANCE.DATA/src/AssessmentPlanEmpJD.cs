/*
 * Reads and writes the PRFM_ASMNTPLANEMPJD rows that tie a plan to JD records, each carrying a
 * PLNJD_SELECT flag. Each method takes its input from the envelope's master object, builds SQL
 * text by concatenation, and runs it on an Enterprise Library Database created from the default
 * configuration on each call. Create inserts one row from a schema object and Delete removes rows
 * by PLNJD_ID. SelectByID lists every JPFL_JD row alongside that plan's link rows. Activate and
 * Deactivate throw, while Update and SelectAll never reach the database.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    public class AssessmentPlanEmpJD : IDBAssessmentPlanEmpJD
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate are not supported for these rows and always throw
        /// NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            // The master is expected to be an AssessmentPlanEmpJDSchema; the `as` cast gives null
            // for any other type.
            AssessmentPlanEmpJDSchema _AssessmentPlanEmpJDSchema = _envelope.GetMaster() as AssessmentPlanEmpJDSchema;
            String _SQL = "";
            int _retVal = 0;

            try
            {
                _SQL += " INSERT INTO PRFM_ASMNTPLANEMPJD( PLNJD_ID, PLN_ID, JD_ID, PLNJD_SELECT )";
                _SQL += "        VALUES (";
                _SQL += "'" + SqlText(_AssessmentPlanEmpJDSchema.Id) + "', ";
                _SQL += "'" + SqlText(_AssessmentPlanEmpJDSchema.PlanId) + "',";
                _SQL += "'" + SqlText(_AssessmentPlanEmpJDSchema.JDId) + "', ";

                // IsSelected's text picks the last value: an empty string or "0" writes an
                // unquoted 0, and anything else is written as a quoted literal, so "1" becomes
                // '1'.
                if (_AssessmentPlanEmpJDSchema.IsSelected.ToString() == "" || _AssessmentPlanEmpJDSchema.IsSelected.ToString() == "0")
                {
                    _SQL += " 0 ";
                }
                else
                {
                    _SQL += "'" + SqlText(_AssessmentPlanEmpJDSchema.IsSelected) + "'";
                }

                _SQL += "  )";

                Database HRISDatabase = DatabaseFactory.CreateDatabase();
                _retVal = HRISDatabase.ExecuteNonQuery(System.Data.CommandType.Text, _SQL);
             }

            catch (Exception ex)
            {
                // Only the message is carried over, so the caller gets a plain Exception without
                // the original type, stack trace or inner exception.
                throw new Exception(ex.Message.ToString());
            }

            return _retVal;
        }

        public int Update(IEnvelope _envelope)
        {
            // Update changes no row and always reports 0 rows affected.
            return 0;
        }

        public int Delete(IEnvelope _envelope)
        {
            Database HRISDatabase = DatabaseFactory.CreateDatabase();
            int retVal = 0;

            string _SQL = "";
            string _empId = "";

            try
            {
                // The master is expected to be a string; its value is matched against PLNJD_ID,
                // and the returned count is 0 when no row matches.
                _empId = _envelope.GetMaster() as string;

                _SQL += "  DELETE ";
                _SQL += "    FROM PRFM_ASMNTPLANEMPJD ";
                _SQL += "   WHERE ( PRFM_ASMNTPLANEMPJD.PLNJD_ID  = '" + SqlText(_empId) + "' ) ";

                retVal = HRISDatabase.ExecuteNonQuery(System.Data.CommandType.Text, _SQL);
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return retVal;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database HRISDatabase = DatabaseFactory.CreateDatabase();
            IEnvelope envelope = new Envelope();

            DataSet dataSet = new DataSet();
            String _SQL = "";
            int _planId = 0;
            
            // The master is parsed to an int before the try, so non-numeric text throws
            // FormatException straight to the caller, and the plan id goes into the SQL unquoted.
            _planId = System.Convert.ToInt32(_envelope.GetMaster().ToString());

            try
            {
                _SQL += "  SELECT PRFM_ASMNTPLANEMPJD.PLNJD_ID, ";
                _SQL += "         PRFM_ASMNTPLANEMPJD.PLN_ID, ";
                _SQL += "         PRFM_ASMNTPLANEMPJD.PLNJD_SELECT, ";
                _SQL += "         JPFL_JD.JD_ID, ";
                _SQL += "         JPFL_JD.JD_TITLE ";
                // The plan filter sits in the ON clause of a LEFT OUTER JOIN, so every JPFL_JD row
                // is returned. For example, with 5 JDs of which 2 are linked to plan 7, the query
                // returns 5 rows, and 3 of them have null PLNJD_ID and PLNJD_SELECT. Moving the
                // filter to a WHERE clause would drop the unlinked JDs.
                _SQL += "    FROM JPFL_JD LEFT OUTER JOIN PRFM_ASMNTPLANEMPJD ON ";
                _SQL += "              ( JPFL_JD.JD_ID = PRFM_ASMNTPLANEMPJD.JD_ID ) AND ";
                _SQL += "              ( PRFM_ASMNTPLANEMPJD.PLN_ID  = " + _planId.ToString() + " )";
                _SQL += "ORDER BY JPFL_JD.JD_TITLE ";

                dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, _SQL);
                envelope.SetMaster(dataSet);
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            //  Now get ready the Envelope and return back to Business layer
            return (envelope);
        }


        public IEnvelope SelectAll(RecordStatus _status)
        {
            IEnvelope envelope = new Envelope();
            // Returns an envelope with no master set.
            return (envelope);
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Hara
        /// becomes O''Hara; null becomes an empty string, so a null field is written as ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

    }
}
