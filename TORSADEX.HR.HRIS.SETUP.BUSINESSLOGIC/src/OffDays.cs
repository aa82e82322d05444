/*
 * Stores off-day and gazetted-holiday settings through the IDBOffDays data object from
 * SetupDataFactory.GetOffDays; most reads delegate straight to it. Insert runs in one
 * TransactionScope. It deletes old rows using the first schema of the master list, creates each
 * master schema, then inserts each detail schema, and commits only if every write reported
 * success. InsertGazet upserts holiday rows without a transaction, after deleteUnselectedData
 * removes stored holidays whose dates are missing from the list. Edit, Remove and GetAll throw
 * NotSupportedException through IBLOperations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
   internal class OffDays:IBLOffDays
    {
        public int Insert(IEnvelope _envelope)
        {
            // The scope is created outside a using block and the finally below disposes it on
            // every exit. An exception from a validate method or a data call therefore rolls back
            // the earlier deletes too.
            TransactionScope _transacsion = new TransactionScope();
            try
            {
            IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();

            List<OffDaysSchema> offDaysSchemaObj = (List<OffDaysSchema>)_envelope.GetMaster();

                    //*********remove previous offday detail***********
            OffDaysSchema lst = offDaysSchemaObj.FirstOrDefault<OffDaysSchema>();
             // env1 is reused for both deletes and every later write, each SetMaster replacing its
             // master. With an empty master list, FirstOrDefault yields null and the deletes get a
             // null master. No Create then runs, returnValue stays 0 and nothing commits.
             IEnvelope env1= new Envelope();
             env1.SetMaster(lst);
             dbOffDays.Delete(env1);
             dbOffDays.DeleteOffDays(env1);

            int returnValue = 0;
            // validate

            foreach(OffDaysSchema _schema in offDaysSchemaObj)
            {

                validate(_schema);
                env1.SetMaster(_schema);

                returnValue = dbOffDays.Create(env1);
                // The loop stops at the first non-positive result, so a positive value afterwards
                // means every Create succeeded. For example, results 1 then 0 break with 0, the
                // detail list is skipped and the deletes roll back.
                if (returnValue <= 0)
                {
                    break;
                }

            }

            if (returnValue > 0)
            {
                // The detail list holds the selected-day schemas, checked by
                // validateForSelectedDays, which does not test od_days.
                offDaysSchemaObj = (List<OffDaysSchema>)_envelope.GetDetail();

                foreach(OffDaysSchema _schema in offDaysSchemaObj)
                {
                    validateForSelectedDays(_schema);
                    env1.SetMaster(_schema);
                    returnValue = dbOffDays.Insert(env1);
                    if(returnValue <=0)
                    {
                        break;
                    }
                }
               
            }

            // Complete is the only path that keeps the deletes; any other outcome disposes the
            // scope uncommitted.
            if (returnValue > 0)
            {
                _transacsion.Complete();
            }
            else
                _transacsion.Dispose();
            return returnValue;
           }
            finally{

             if (_transacsion != null) _transacsion.Dispose();
            }

        }

        public IEnvelope getOffDaysCount(IEnvelope Env)
        {
            IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();
            return dbOffDays.getOffDaysCount(Env);
        }

         public IEnvelope getOGazetteDaysCount(IEnvelope Env)
        {
            IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();
            return dbOffDays.getgazetteDaysCount(Env);
        }

        private void validate(OffDaysSchema _schema)
        {
            // IsNullOrEmpty lets a whitespace-only code through here. validateForSelectedDays
            // trims and rejects that case, but throws NullReferenceException on null.
            if (string.IsNullOrEmpty(_schema.od_lg_code))
            {
                throw (new Exception("Please Select Leave Group"));

            }

            if (_schema.od_days.ToString() == "")
            {
                throw (new Exception("Select at lease one Off days"));
            }
            if(_schema.od_period.ToString()=="")
            {
                throw (new Exception("Period Could not be empty"));
            }
            

        }
        private void validateForSelectedDays(OffDaysSchema _schema)
        {
            if (_schema.od_lg_code.Trim() == "")
            {
                throw (new Exception("Please Select Leave Group"));

            }
            if (_schema.od_period.ToString() == "")
            {
                throw (new Exception("Period Could not be empty"));
            }
        }
        /// <summary>
        /// Reachable only through an IBLOperations reference; off-day changes go through Insert,
        /// which deletes and re-creates rows.
        /// </summary>
        int IBLOperations.Edit(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        int IBLOperations.Remove(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        IEnvelope IBLOperations.GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetOffDays();
            return _dataObject.SelectByID(_envelope);
        }

        IEnvelope IBLOperations.GetAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }

        public IEnvelope SelectGazettedById()
        {
            IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();
            return dbOffDays.SelectGazettedById();
           
        }
        /// <summary>
        /// deleteUnselectedData builds envelopes for this call with only a holiday date string in
        /// the detail.
        /// </summary>
        public int DeleteRecord(IEnvelope _envelope)
        {
           IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();
            return dbOffDays.DeleteRecord(_envelope);
        }
        public IEnvelope ChkRecord(IEnvelope _envelope)
        {
            IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();
            return dbOffDays.ChkRecord(_envelope);
           
        }
        public int InsertGazet(IEnvelope _envelope)
        {
            int returnValue = 0;

            List<OffDaysSchema> offDaysSchemaObj = (List<OffDaysSchema>)_envelope.GetMaster();

            IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();
              
            // This must run before the loop. The loop's SetMaster replaces the envelope's list
            // with a single schema, and deleteUnselectedData reads the whole list from the master.
            deleteUnselectedData(_envelope);
              
            foreach (OffDaysSchema _schema in offDaysSchemaObj)
            {

                
               
                _envelope.SetMaster(_schema);
                // A positive count from SelectGazettedByIdAndYear sends the row to Update;
                // otherwise it goes to InsertGazet.
                if ((dbOffDays.SelectGazettedByIdAndYear(_envelope)) > 0)
               {
                     returnValue = dbOffDays.Update(_envelope);
               }
               else
               {
                  returnValue = dbOffDays.InsertGazet(_envelope);
               }

                
            }

            // Only the last row's result is returned, and 0 for an empty list. With no
            // transaction, rows written before a failure stay written.
            return returnValue;

        }
        /// <summary>
        /// check the chkRecord with offDaySchema, if chkRecord is huge, which mean there is more record than selected day
        /// unselected data should be deleted
        /// </summary>
        private void deleteUnselectedData(IEnvelope _env)
        {
            List<OffDaysSchema> schema = (List<OffDaysSchema>)_env.GetMaster();
            string tableDate = (string)_env.GetDetail();
            IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();
             // ChkRecord's master is a DataSet. Each row's RHS_DATEHOLIDAY is compared as a string
             // with every schema's tableDate.ToString(), so both sides must format dates
             // identically to match.
             DataSet ChkRecord = (DataSet)dbOffDays.ChkRecord(_env).GetMaster();

            if (ChkRecord!=null && ChkRecord.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ChkRecord.Tables[0].Rows.Count; i++)
                {
                    Boolean dataExist = false;
                    if (schema.Count > 0)
                    {
                        foreach (OffDaysSchema s in schema)
                        {
                           
                            if (ChkRecord.Tables[0].Rows[i]["RHS_DATEHOLIDAY"].ToString() == s.tableDate.ToString())
                            {
                                dataExist = true;

                            }
                        }

                        // Example: stored dates A, B and C against a list holding A and C delete
                        // only B. An empty list deletes every stored row through the else branch.
                        if (!dataExist)
                        {
                            tableDate = ChkRecord.Tables[0].Rows[i]["RHS_DATEHOLIDAY"].ToString();
                            IEnvelope _envelope = new Envelope();
                            _envelope.SetDetail(tableDate);
                            dbOffDays.DeleteRecord(_envelope);
                        }
                    }
                    else
                    {
                        tableDate = ChkRecord.Tables[0].Rows[i]["RHS_DATEHOLIDAY"].ToString();
                        IEnvelope _envelope = new Envelope();
                        _envelope.SetDetail(tableDate);
                        dbOffDays.DeleteRecord(_envelope);
                    }
                   
                }
            }
        }

        public IEnvelope GetDataOffDays(IEnvelope _envelope)
        {
            IDBOffDays dbOffDays = (IDBOffDays)SetupDataFactory.GetOffDays();
            return dbOffDays.GetDataOffDays(_envelope);
        }
    }
}
