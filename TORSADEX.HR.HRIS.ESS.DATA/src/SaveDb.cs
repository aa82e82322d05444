/*
 * Keeps employee photos in the database. update resolves an emp_ID to its employee code, then
 * deletes that code's rows in empbasic_images and inserts the new image in one transaction. It
 * binds the code and bytes as parameters on an OracleConnection or SqlConnection opened with the
 * configured connection string. SelectByID resolves the code the same way and returns that code's
 * image rows, and updateImgInEmployeeInfo writes the bytes into Employee_Info for a code it is
 * given directly. Update, Create and Delete return 0 without touching the database, SelectAll
 * returns an empty Envelope, and Activate and Deactivate throw NotImplementedException.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORE.Properties;
using TORSADEX.HR.HRIS.ESS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using SqlServer;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Description: This class conatins the methods that perform
    /// saveDB operations. This class is used to save employee images
    /// into the database
    /// </summary>


    internal class SaveDb : IDBSaveDB, ICRUDOperations
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Update(IEnvelope _envelope)
        {
            return 0;
        }

        /// <summary>
        /// This function replaces the employee image stored in the database
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope update(IEnvelope _envelope)
        {

            string _queryString;
            // On entry the master's ei_semployee holds an emp_ID; this lookup maps it to Emp_code,
            // the key that empbasic_images uses.
            Database _dBase = DatabaseFactory.CreateDatabase();

            
            BindImageDBSchema objImgDB = (BindImageDBSchema)_envelope.GetMaster();
            _queryString = "Select Emp_code from setup_employee where emp_ID='" + EscapeQuote(objImgDB.ei_semployee) + "'";
            DataSet dataSet = _dBase.ExecuteDataSet(CommandType.Text, _queryString);
            // The first row is read without a count check, so an emp_ID with no matching employee
            // throws IndexOutOfRangeException before anything is deleted.
            String _EmpCode = dataSet.Tables[0].Rows[0]["emp_code"].ToString();

            _queryString = "Delete from empbasic_images where ";
            _queryString += " ei_semployee  = '" + EscapeQuote(_EmpCode) + "'";

            // The delete text is kept in deleteCmd rather than run through _dBase, so it can run
            // on the provider connection below inside the same transaction as the insert.
            string deleteCmd = _queryString;
            _queryString = "";

            

            // The caller's schema object is changed in place: after this call its ei_semployee
            // holds the employee code, not the ID that was passed in.
            objImgDB.ei_semployee = _EmpCode;

            IEnvelope _outEnvelope = new Envelope();
            int outvalue = 0;


            if (_dBase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                string insertCmd = "INSERT INTO empbasic_images (ei_semployee,ei_bimage) VALUES ( :id, :image )";
                using (OracleConnection con = new OracleConnection(_dBase.ConnectionString))
                {
                    con.Open();
                    // The delete and the insert share this transaction, so they commit together.
                    // If either command throws, Commit is never reached and disposing the
                    // connection discards the pending delete.
                    OracleTransaction tran = con.BeginTransaction();
                    using (OracleCommand delCmd = new OracleCommand(deleteCmd, con, tran))
                    {
                        delCmd.ExecuteNonQuery();
                    }
                    using (OracleCommand cmd = new OracleCommand(insertCmd, con, tran))
                    {
                        // The code is bound as VarChar and the image bytes as a Blob, matching the
                        // colon-named placeholders in insertCmd.
                        cmd.Parameters.Add(":id", OracleType.VarChar).Value = objImgDB.ei_semployee;
                        cmd.Parameters.Add(":image", OracleType.Blob).Value = objImgDB.ei_bimage;
                        // outvalue receives the insert's row count, 1 when the image row is
                        // written; the delete's count is not kept.
                        outvalue = cmd.ExecuteNonQuery();
                        tran.Commit();
                        con.Close();
                    }
                }
            }
            else
            {
                string insertCmd = "INSERT INTO empbasic_images (ei_semployee,ei_bimage) VALUES ( @id, @image )";
                using (SqlConnection con = new SqlConnection(_dBase.ConnectionString))
                {
                    con.Open();
                    // The same delete-then-insert sequence for the non-Oracle provider, with
                    // @-named parameters and an Image-typed parameter for the bytes.
                    SqlTransaction tran = con.BeginTransaction();
                    using (SqlCommand delCmd = new SqlCommand(deleteCmd, con, tran))
                    {
                        delCmd.ExecuteNonQuery();
                    }
                    using (SqlCommand cmd = new SqlCommand(insertCmd, con, tran))
                    {
                        cmd.Parameters.Add("@id", SqlDbType.VarChar).Value = objImgDB.ei_semployee;
                        cmd.Parameters.Add("@image", SqlDbType.Image).Value = objImgDB.ei_bimage;
                        outvalue = cmd.ExecuteNonQuery();
                        tran.Commit();
                        con.Close();
                    }
                }
            }
            
            
           

            // The inserted row count is returned boxed as the envelope master, not as the method's
            // return value.
            _outEnvelope.SetMaster(outvalue);
            return _outEnvelope;


        }

        public int Create(IEnvelope _envelope)
        {
            return 0;

        }

        public int Delete(IEnvelope _envelope)
        {
            return 0;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            return new Envelope();
        }

        /// <summary>
        /// This function performs a select by ID on database which
        /// gives selected employee image
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _queryString;
            // Looks up the employee code for the emp_ID held in ei_semployee; unlike update, this
            // method leaves the schema object unchanged.
            Database _dBase = DatabaseFactory.CreateDatabase();
            BindImageDBSchema objImgDB = (BindImageDBSchema)_envelope.GetMaster();
            _queryString = "Select Emp_code from setup_employee where emp_ID='" + EscapeQuote(objImgDB.ei_semployee) + "'";
            DataSet dataSet = _dBase.ExecuteDataSet(CommandType.Text, _queryString);
            // When no employee matches, the caller's own envelope is returned as it came in, still
            // holding the BindImageDBSchema. A caller must therefore check whether the master is a
            // DataSet.
            if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
            {
                String _EmpCode = dataSet.Tables[0].Rows[0]["emp_code"].ToString();
                // Returns every column of every image row stored for the code, image bytes
                // included; the table is empty when no photo has been saved.
                _queryString = "select * from empbasic_images where ei_semployee = '" + EscapeQuote(_EmpCode) + "'";
                DataSet _outdataset = _dBase.ExecuteDataSet(CommandType.Text, _queryString);
                IEnvelope _outEnvelope = new Envelope();
                _outEnvelope.SetMaster(_outdataset);
                return _outEnvelope;
            }
            else
                return _envelope;
            
        }

        /// <summary>
        /// This function performs updates image into Employee_Info table
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int updateImgInEmployeeInfo(IEnvelope _envelope)
        {
            // No lookup happens here: ei_semployee must already hold the employee code, because it
            // is matched directly against EI_SEMP_CODE. It returns the number of updated rows,
            // which is 0 when Employee_Info has no row for that code.
            Database _dBase = DatabaseFactory.CreateDatabase();
            BindImageDBSchema objImgDB = (BindImageDBSchema)_envelope.GetMaster();
            int _count = 0;

            if (_dBase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                string updCmd = "UPDATE Employee_Info SET EI_SEMP_PIC=:image where EI_SEMP_CODE = :id";
                using (OracleConnection con = new OracleConnection(_dBase.ConnectionString))
                {
                    using (OracleCommand cmd = new OracleCommand(updCmd, con))
                    {
                        cmd.Parameters.Add(":id", OracleType.VarChar).Value = objImgDB.ei_semployee;
                        cmd.Parameters.Add(":image", OracleType.Blob).Value = objImgDB.ei_bimage;
                        // The connection opens only after both parameters are set and closes right
                        // after the single UPDATE, so no transaction is needed.
                        con.Open();
                        _count = cmd.ExecuteNonQuery();
                        con.Close();
                    }
                }
            }
            else
            {
                string updCmd = "UPDATE Employee_Info SET EI_SEMP_PIC=@image where EI_SEMP_CODE =@id";
                using (SqlConnection con = new SqlConnection(_dBase.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(updCmd, con))
                    {
                        cmd.Parameters.Add("@id", SqlDbType.VarChar).Value = objImgDB.ei_semployee;
                        cmd.Parameters.Add("@image", SqlDbType.Image).Value = objImgDB.ei_bimage;
                        con.Open();
                        _count = cmd.ExecuteNonQuery();
                        con.Close();
                    }
                }
            }

            return _count;
        }

        #endregion

        /// <summary>
        /// Doubles single quotes for use inside a quoted literal. A null value stays null, which
        /// string concatenation then renders as empty text.
        /// </summary>
        private static string EscapeQuote(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }
    }
}
