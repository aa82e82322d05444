/*
 * Business logic for assessment plan stages. Create and update reject a stage whose Code, Title or
 * Description is empty before handing the envelope to the data layer, and the read methods pass
 * straight through to the stage data object. InsertCopy builds a new stage from an existing one:
 * it creates the stage, reads the source stage's sections, inserts a copy of each under the new
 * stage and, through CreateParameter, copies each section's paper parameters, all inside one
 * TransactionScope. New section and parameter IDs come from getmaxidSection and
 * getmaxidPaperParam, which read the current highest ID and add one.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;
using System.Transactions;
using System.Data;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
        /// <summary>
        /// The class has no fields; every method gets a new data or business object from the
        /// factories on each call.
        /// </summary>
        internal class AssessmentPlanStage : IBLAssessmentPlanStage
        {
            #region IBLOperations Members

            public int Insert(IEnvelope _envelope)
            {
                ICRUDOperations objdal;
                objdal = PerformanceDataFactory.GetAssessmentPlaneStage();
                #region Schema Validoation
                // The as cast yields null when the master is not an AssessmentPlanStageSchema, and
                // the first check then throws NullReferenceException. Only the empty string is
                // rejected: a null Code, Title or Description compares unequal to "" and passes
                // through.
                AssessmentPlanStageSchema data = _envelope.GetMaster() as AssessmentPlanStageSchema;

                if (data.Code == "")
                {
                    throw new Exception("Code cannot be empty");
                }
                if (data.Title == string.Empty)
                {
                    throw new Exception("Title cannot be empty");
                }
                if (data.Description == "")
                {
                    throw new Exception("Description cannot be empty");
                }
                #endregion
                return (objdal.Create(_envelope));
            }

            #region Copy
            /// <summary>
            /// Creates a plan stage, then copies every section of the source stage and each
            /// section's paper parameters under it, all in one transaction; returns 1 if the whole
            /// copy was committed, else 0.
            /// </summary>
            public int InsertCopy(IEnvelope _envelope)
            {
                // envelope carries the source stage ID to the section lookup below.
                IEnvelope envelope = new Envelope();
                IEnvelope envelope1 = new Envelope();
                #region Schema Validoation
                // data and data3 refer to the same master stage schema; data3.ID later becomes the
                // parent ID of every copied section, so it must be the ID of the stage being
                // created.
                AssessmentPlanStageSchema data = _envelope.GetMaster() as AssessmentPlanStageSchema;
                // One section schema instance is reused for every copied row, and each iteration
                // overwrites the fields it sets before the insert.
                AssessmentPlanSectionSchema schema2 = new AssessmentPlanSectionSchema();
                AssessmentPlanStageSchema data3 = _envelope.GetMaster() as AssessmentPlanStageSchema;
                // aplanSection reads the source sections and aplanSection1 inserts the copies;
                // both come from the same factory method.
                IBLAssessmentPlanSection aplanSection = PerformanceBLFactory.GetAssesmentPlanSection();
                IDBAssessmentPlanStage objdal = PerformanceDataFactory.GetAssessmentPlaneStage() as IDBAssessmentPlanStage;
                IBLAssessmentPlanSection aplanSection1 = PerformanceBLFactory.GetAssesmentPlanSection();
                // Each of the three flags starts at 0 and must end above 0 for the commit below.
                int rValuePlanStage = 0;
                int rValueP = 0;
                int rValuePaper = 0;
                if (data.Code == "")
                {
                    throw new Exception("Code cannot be empty");
                }
                if (data.Title == string.Empty)
                {
                    throw new Exception("Title cannot be empty");
                }
                if (data.Description == "")
                {
                    throw new Exception("Description cannot be empty");
                }
                #endregion
                // Writes made below, including those reached through CreateParameter, happen while
                // this ambient transaction is open; it is committed only if Complete is called.
                using (TransactionScope transaction = new TransactionScope())
                {
                    #region AsmtPlnStgInsert
                    // A result of 0 or less skips the whole copy, so the flags stay 0 and the else
                    // branch below returns 0.
                    if (objdal.Create(_envelope) > 0)
                    {
                        rValuePlanStage = 1;
                        #region GetPlanSection
                        // The source stage's ID must arrive as a string in the envelope's detail
                        // slot, next to the new stage in the master.
                        string id = _envelope.GetDetail() as string;
                        envelope.SetMaster(id);
                        // Only the first table of the returned DataSet is read; each of its rows
                        // is one section of the source stage.
                        DataSet ds = (DataSet)aplanSection.GetPlanSectionByStageID(envelope).GetMaster();

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // A section ID is computed again for each row by getmaxidSection,
                                // as the last active section's ID plus one.
                                schema2.ID = getmaxidSection();
                                schema2.AssessmentPlanStageID = data3.ID;
                                schema2.Title = dr["PLNSCT_TITLE"].ToString();
                                schema2.ExternalEntity = dr["PLNSCT_EXTERNALENTITY"].ToString();
                                schema2.CompanyID = dr["CPY_ID"].ToString();
                                // A database null reads as an empty string through ToString, so
                                // the empty test is what maps missing values to the defaults
                                // below.
                                if (dr["ENTREF_ID"].ToString() == null || dr["ENTREF_ID"].ToString() == "")
                                {
                                    // A missing entity reference is set to the literal text "
                                    // null", including its leading space.
                                    schema2.EntityRefrenceId = " null";
                                }
                                else
                                {
                                    schema2.EntityRefrenceId = dr["ENTREF_ID"].ToString();
                                }
                                if (dr["PLNSCT_PRCNTRATING"].ToString() == null || dr["PLNSCT_PRCNTRATING"].ToString() == "")
                                {
                                    schema2.AllowPrntRating = 0;
                                }
                                else
                                {
                                    // Convert.ToInt32 throws FormatException on text that is not a
                                    // whole number, such as "2.5". The exception leaves the using
                                    // block without Complete, so the stage and any copies already
                                    // made are rolled back.
                                    schema2.AllowPrntRating = Convert.ToInt32(dr["PLNSCT_PRCNTRATING"].ToString());
                                }
                                if (dr["PLNSCT_ALLOWRATINGINDEC"].ToString() == null || dr["PLNSCT_ALLOWRATINGINDEC"].ToString() == "")
                                {
                                    schema2.AllowRatingInDecimal = 0;
                                }
                                else
                                {
                                    schema2.AllowRatingInDecimal = Convert.ToInt32(dr["PLNSCT_ALLOWRATINGINDEC"].ToString());
                                }
                                // Weightage is copied as text with no conversion or default, so an
                                // empty source value stays empty.
                                schema2.PlanSectionWeitage = dr["PLNSCT_WEIGHTAGE"].ToString();
                                if (dr["PLNSCT_MAXRATING"].ToString() == null || dr["PLNSCT_MAXRATING"].ToString() == "")
                                {
                                    schema2.MaxRating = 0;
                                }
                                else
                                {
                                    schema2.MaxRating = Convert.ToInt32(dr["PLNSCT_MAXRATING"].ToString());
                                }
                                if (dr["PLNSCT_TNARATE_DECIMAL"].ToString() == null || dr["PLNSCT_TNARATE_DECIMAL"].ToString() == "")
                                {
                                    schema2.TNARate_Decimal = 0;
                                }
                                else
                                {
                                    schema2.TNARate_Decimal = Convert.ToInt32(dr["PLNSCT_TNARATE_DECIMAL"].ToString());
                                }

                                // From here on the caller's envelope holds the section schema
                                // instead of the stage schema; data and data3 still hold the
                                // stage.
                                _envelope.SetMaster(schema2);
                                // The loop stops at the first failed section or parameter copy, so
                                // rValueP and rValuePaper keep that failure for the commit check.
                                rValueP = aplanSection1.Insert(_envelope);
                                if (rValueP <= 0) break;
                                string param = schema2.ID.ToString();
                                // The source section's PLNSCT_ID selects which parameters to copy,
                                // and schema2.ID becomes their new parent section.
                                rValuePaper = CreateParameter(dr["PLNSCT_ID"].ToString(), schema2.ID);
                                if (rValuePaper <= 0) break;
                            }
                        }
                            #endregion
                            #region Blank Assessment Grid Copy
                        else if (ds.Tables[0].Rows.Count == 0)
                        {
                            // A source stage with no sections still counts as full success, so the
                            // new stage alone is committed.
                            rValueP = 1;
                            rValuePaper = 1;
                        }
                        #endregion
                    }
                    // Commits only when the stage insert and every section and parameter copy
                    // report success.
                    if (rValuePlanStage > 0 && rValueP > 0 && rValuePaper > 0)
                    {
                        transaction.Complete();
                    }
                    else
                    {
                        // Example: with three source sections where the second section's parameter
                        // copy returns 0, the loop breaks with rValuePaper at 0 and this branch
                        // runs. Disposing without Complete then rolls back the stage and the first
                        // copied section, and 0 is returned.
                        rValuePlanStage = 0;
                        transaction.Dispose();
                    }
                    return rValuePlanStage;
                    #endregion
                }
            }

        /// <summary>
        /// Copies every paper parameter of section _paramId to new section id; returns 1 when
        /// every insert succeeded or there were none, else 0.
        /// </summary>
        public int CreateParameter(string _paramId, string id)
        {
            // One parameter schema and one envelope are reused: the envelope first carries the
            // source section ID for the lookup, then each parameter to insert.
            AssessmentPaperParamSchema _data = new AssessmentPaperParamSchema();
            IEnvelope _envelope = new Envelope();
            PerformanceDataFactory.GetAssessmentPaperParam();
            // _blObject performs the inserts and _PaperParamObject the lookup by section; both
            // come from GetAssessmentPaperParam.
            IBLOperations _blObject = PerformanceBLFactory.GetAssessmentPaperParam();
            IBLAssessmentPaperParam _PaperParamObject = PerformanceBLFactory.GetAssessmentPaperParam();
            _envelope.SetMaster(_paramId);
            DataSet ds = (DataSet)_PaperParamObject.GetByPlanSecId(_envelope).GetMaster();
            int result = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // getmaxidPaperParam is called for every row and returns the current maximum
                    // parameter ID plus one.
                    _data.PaperParamId = getmaxidPaperParam();
                    // The parameter code is the ID left-padded with zeros to at least four
                    // characters, always with at least one leading zero. For example, 7 becomes
                    // "07", then "007", then "0007"; 123 becomes "0123"; 12345 becomes "012345".
                    string _maxid = "0" + _data.PaperParamId;
                    while (_maxid.Length < 4)
                    {
                        if (_maxid.Length < 4)
                        {
                            _maxid = "0" + _maxid;
                        }
                    }
                    _data.paramCode = _maxid;
                    _data.ParamTitle = dr["AstPprParm_TITLE"].ToString();
                    // An empty weightage, which includes a database null read through ToString, is
                    // stored as "0".
                    if (dr["AstPprParm_Weightage"].ToString() == "" || dr["AstPprParm_Weightage"].ToString() == null)
                    {
                        _data.Weightage = "0";
                    }
                    else
                    {
                        _data.Weightage = dr["AstPprParm_Weightage"].ToString();
                    }
                    _data.ParamDescription = dr["AstPprParm_DESCRIPTION"].ToString();
                    _data.ParamLink = dr["AstPprParm_Link"].ToString();
                    _data.RefrenceId = dr["EntRef_Id"].ToString();
                    _data.CompanyID = dr["CPY_ID"].ToString();
                    // When the source row has a section ID, the copy is attached to the new
                    // section by parsing id as an int; otherwise SectionId is 0.
                    if (dr["PLNSCT_ID"].ToString() == null || dr["PLNSCT_ID"].ToString() == "")
                    {
                        _data.SectionId = 0;
                    }
                    else
                    {
                        _data.SectionId = Convert.ToInt32(id);
                    }
                    _data.CorrectChoice = dr["AstPprParm_CorrectChoice"].ToString();
                    _envelope.SetMaster(_data);
                    result = _blObject.Insert(_envelope);
                    // The first failed insert stops the loop and leaves result at that value, so
                    // the method returns 0 and InsertCopy rolls back.
                    if (result <= 0) break;
                }
            }
            else if (ds.Tables[0].Rows.Count == 0) { result = 1; }
            // result is 1 for a section with no parameters and otherwise the last insert's value;
            // any positive value is reported as 1 and anything else as 0.
            if (result > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the parameter data layer's max ID plus one as text; for example, 41 gives "42".
        /// </summary>
        public static string getmaxidPaperParam()
        {
            IBLAssessmentPaperParam _objBL = PerformanceBLFactory.GetAssessmentPaperParam();
            string maxid;
            int _value = _objBL.GetMaxId();
            maxid = _value.ToString();
            return (Convert.ToInt32(maxid) + 1).ToString();
        }
        /// <summary>
        /// Takes the PLNSCT_ID of the last row of all active sections and adds one, so the result
        /// depends on the order in which GetAll returns rows; a last row with ID 57 gives "58".
        /// With no active sections it returns "1".
        /// </summary>
        public static string getmaxidSection()
        {
            string maxid;
            IBLOperations _objBL = PerformanceBLFactory.GetAssesmentPlanSection();
            IEnvelope _envelop = new Envelope();
            DataSet ds = (DataSet)_objBL.GetAll(RecordStatus.Active).GetMaster();
            if (ds.Tables[0].Rows.Count == 0)
            {
                 maxid = "1";
                 return maxid;
            }
            else 
            { 
                string Id =ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["PLNSCT_ID"].ToString();
                // Convert.ToInt64 holds section IDs well beyond the 16-bit range.
                Id = (Convert.ToInt64(Id) + 1).ToString();
                return Id;
            }
        }        
        #endregion
            /// <summary>
            /// Applies the same non-empty checks on Code, Title and Description as Insert, with the
            /// same null behaviour, before updating.
            /// </summary>
            public int Edit(IEnvelope _envelope)
            {
                ICRUDOperations objdal;
                objdal = PerformanceDataFactory.GetAssessmentPlaneStage();
                #region Schema Validoation
                AssessmentPlanStageSchema data = _envelope.GetMaster() as AssessmentPlanStageSchema;
                if (data.Code == "")
                {
                    throw new Exception("Code cannot be empty");
                }
                if (data.Title == string.Empty)
                {
                    throw new Exception("Title cannot be empty");
                }
                if (data.Description == "")
                {
                    throw new Exception("Description cannot be empty");
                }
                #endregion
                return objdal.Update(_envelope);
            }

            /// <summary>
            /// Deletes with no checks; the envelope goes to the data layer unchanged.
            /// </summary>
            public int Remove(IEnvelope _envelope)
            {
                ICRUDOperations objdal;
                objdal = PerformanceDataFactory.GetAssessmentPlaneStage();
                return (objdal.Delete(_envelope));
            }

            public IEnvelope GetByID(IEnvelope _envelope)
            {
                ICRUDOperations objdal;
                objdal = PerformanceDataFactory.GetAssessmentPlaneStage();
                return (objdal.SelectByID(_envelope));
            }

            public IEnvelope GetAll(RecordStatus _status)
            {
                ICRUDOperations objdal;
                objdal = PerformanceDataFactory.GetAssessmentPlaneStage();
                // Always asks for Active records; _status is not used.
                return (objdal.SelectAll(RecordStatus.Active));
            }


            #endregion

            #region IBLAssessmentPlanStage Members

            /// <summary>
            /// This and the following lookups cast the factory's stage data object to
            /// IDBAssessmentPlanStage with as. If the object does not implement that interface, the
            /// call fails with NullReferenceException; results are returned as the data layer gives
            /// them.
            /// </summary>
            public IEnvelope GetPlanStageByPlanID(IEnvelope _envelope)
            {
                IDBAssessmentPlanStage objdal = PerformanceDataFactory.GetAssessmentPlaneStage() as IDBAssessmentPlanStage;
                return objdal.GetPlanStageByPlanID(_envelope);
            }

            public IEnvelope GetByPlanStageId(string _id)
            {
                IDBAssessmentPlanStage objdal = PerformanceDataFactory.GetAssessmentPlaneStage() as IDBAssessmentPlanStage;
                return objdal.GetByPlanStageId(_id);
            }

            public IEnvelope GetStagesByPlanID(IEnvelope _envelope)
            {
                IDBAssessmentPlanStage objdal = PerformanceDataFactory.GetAssessmentPlaneStage() as IDBAssessmentPlanStage;
                return objdal.GetStagesByPlanID(_envelope);

            }


            public IEnvelope GetAssessorAndJobPosition(string _CandidateID, string _StageID)
            {
                IDBAssessmentPlanStage objdal = PerformanceDataFactory.GetAssessmentPlaneStage() as IDBAssessmentPlanStage;
                return objdal.GetAssessorAndJobPosition(_CandidateID, _StageID);
            }

            public IEnvelope GetPlanStagesFromAsmntSch(IEnvelope _envelope)
            {
                IDBAssessmentPlanStage objdal = PerformanceDataFactory.GetAssessmentPlaneStage() as IDBAssessmentPlanStage;
                return objdal.GetPlanStagesFromAsmntSch(_envelope);
            }



            public IEnvelope GetSupervisorLevel(IEnvelope _envelope)
            {
                IDBAssessmentPlanStage objdal = PerformanceDataFactory.GetAssessmentPlaneStage() as IDBAssessmentPlanStage;
                return objdal.GetSupervisorLevel(_envelope);
            }

            public IEnvelope GetSupervisorLevelById(IEnvelope _envelope)
            {
                IDBAssessmentPlanStage objdal = PerformanceDataFactory.GetAssessmentPlaneStage() as IDBAssessmentPlanStage;
                return objdal.GetSupervisorLevelById(_envelope);
            }


            #endregion
        }

    }
