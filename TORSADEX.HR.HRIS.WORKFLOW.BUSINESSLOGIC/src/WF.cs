/*
 * Business rules for workflow definitions: Insert and Edit check required fields in validate
 * before passing the envelope to the data layer, and Insert also gives the workflow a new GUID.
 * Every other public method forwards its arguments to the object returned by
 * WFDataFactory.GetWF(), cast to IDBWF for queries outside basic CRUD, and the class keeps no
 * state between calls.
 */
using System;
using System.Linq;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;


namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WF : IBLWF, IBLOperations
    {
        #region Member Methods

        #region IBLOperations Members

        /// <summary>
        /// The WorkFlowID is set before validate, so the master object carries the new id even if
        /// validation throws and nothing is created.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            
            ICRUDOperations oper = WFDataFactory.GetWF();
            WFSchema wfSchema = (WFSchema)_envelope.GetMaster();

            wfSchema.WorkFlowID = Guid.NewGuid().ToString();

            validate(wfSchema);

            return oper.Create(_envelope);

        }

        /// <summary>
        /// Keeps the WorkFlowID already on the master and runs the same checks before Update.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetWF();
            WFSchema wfSchema = (WFSchema)_envelope.GetMaster();


            validate(wfSchema);

            return oper.Update(_envelope);
        }


        /// <summary>
        /// get next codes
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="column">Column name</param>
        /// <returns>Max code</returns>

        public string GetMaxCode(string tableName, string column)
        {
            // The table and column names are handed to the data layer as given, and the result
            // comes back as a string.
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.GetMaxCode(tableName, column);
        }


        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetWF();
            return oper.Delete(_envelope);
        }

        public IEnvelope GetCalendrForTaxType(string type)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectYearsForTax(type);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetWF();
            return oper.SelectByID(_envelope);
        }
        /// <summary>
        /// Calls the parameterless SelectByTitle; the overload below passes a title through to its
        /// own query.
        /// </summary>
        public IEnvelope GetByTitle()
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectByTitle();
        }

        /// <summary>
        /// Get By Title
        /// </summary>
        /// <param name="WFTitle">Work flow title</param>
        /// <returns>Envelope</returns>
        public IEnvelope GetByTitle(string WFTitle)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectByTitle(WFTitle);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations oper = WFDataFactory.GetWF();
            return oper.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// GetWFBySearch
        /// </summary>
        public IEnvelope GetWFBySearch(IEnvelope _envelope)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectWFBySearch(_envelope);
        }


        /// <summary>
        /// validate
        /// </summary>
        /// <param name="_schema">Work flow to validate</param>
        private void validate(WFSchema _schema)
        {

            // Checks run in order and the first one that fails throws, so a caller sees one
            // message at a time; text fields are compared without trimming, so a value of only
            // spaces passes.
            if (_schema.Title == "" || _schema.Title == null)
            {
                throw new Exception("Please enter Work Flow Title");
            }
            if (_schema.Description == "" || _schema.Description == null)
            {
                throw new Exception("Please enter Work Flow description");
            }
            // Only zero is rejected here; the stage count has no other bound in this check.
            if (_schema.NoOfStages == 0)
            {
                throw new Exception("Please select no of stages");
            }
            if (_schema.AdminEmail == "" || _schema.AdminEmail == null)
            {
                throw new Exception("Please enter admin email address");
            }
            // An entity id of zero is rejected with the select-entities message.
            if (_schema.WorkFLowEntityID == 0 || _schema.WorkFLowEntityID.ToString() == string.Empty)
            {
                throw new Exception("Please select work flow entites");
            }
        }

        /// <summary>
        /// The two overloads take the entity id as an int or a string and call the matching
        /// SelectWFByEntityID overload.
        /// </summary>
        public IEnvelope GetWFByEntityID(int _entityID)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectWFByEntityID(_entityID);
        }

        public IEnvelope GetWFByEntityID(string _entityID)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectWFByEntityID(_entityID);
        }

        public IEnvelope GetMinStageOfWFlowByWFId(string _wfId)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectMinStageOfWFlowByWFId(_wfId);
        }

        /// <summary>
        /// The parameterless form returns the data layer's full set of fully defined workflows, the
        /// string form filters by workflow id, and the two methods below also pass a stage id to
        /// their own queries.
        /// </summary>
        public IEnvelope GetFullyDefinedWorkFlows()
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectFullyDefinedWorkFlows();
        }

        public IEnvelope GetFullyDefinedWorkFlows(string _wfID)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectFullyDefinedWorkFlowsByWFID(_wfID);
        }
        public IEnvelope GetFullyDefinedWorkFlowsByWFIDStageId(string _wfID, int _stageId)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectFullyDefinedWorkFlowsByWFIDStageId(_wfID, _stageId);
        }
        public IEnvelope GetFullyDefinedWorkFlowsByWFIDStageIdGreater(string _wfID, int _stageId)
        {
            IDBWF dbWF = (IDBWF)WFDataFactory.GetWF();
            return dbWF.SelectFullyDefinedWorkFlowsByWFIDStageIdGreater(_wfID, _stageId);
        }

        #endregion IBLOperations Members

        #endregion Member Methods
    }
}
