using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region Skill Datatable

        /// <summary>
        /// The skills of the employee held in page memory until the form is saved; kept under
        /// "_dtSkill" like the qualification and experience tables.
        /// </summary>
        public DataTable dtSkill
        {
            get
            {
                if ((DataTable)this.ViewState["_dtSkill"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtSkill"];
            }
            set
            {
                this.ViewState["_dtSkill"] = value;
            }
        }

        /// <summary>
        /// Builds an empty skills table with the columns the skill grid and the save read.
        /// </summary>
        private DataTable CreateSkillDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn dc0 = new DataColumn("SID");
            DataColumn dc1 = new DataColumn("SKID");
            DataColumn dc2 = new DataColumn("ESK_LEVEL");
            DataColumn dc3 = new DataColumn("SKL_ID");
            DataColumn dc4 = new DataColumn("SKL_TITLE");
            dc0.DataType = System.Type.GetType("System.String");
            dc1.DataType = System.Type.GetType("System.Int32");
            dc2.DataType = System.Type.GetType("System.String");
            dc3.DataType = System.Type.GetType("System.String");
            dc4.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(dc0);
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            return dt;
        }

        #endregion

        #region Assessment Schedule

        /// <summary>
        /// Generates the joining appraisal schedule of the new employee (hfEmployeeID) on the chosen
        /// assessment form, as the hiring screen does for a hired applicant.
        /// </summary>
        private void GenerateAssessmentSchedule(int _assessmentForm)
        {
            IBLModule ObjBLMod = SetupBLFactory.GetModule() as IBLModule;
            IBLAssessmentPlan objBLAssessmentPlan = PerformanceBLFactory.GetAssessmentPlan() as IBLAssessmentPlan;
            IEnvelope objEnvMain = new Envelope();
            IEnvelope objEnvExists = new Envelope();
            string _NewHireTypeTitle = "Joining";
            string _AssessmentFormDate = "";
            string _AppraisalDate = "";

            try
            {
                this._PeriodId = Get_PeriodId();
                if (this._PeriodId == 0)
                {
                    throw new Exception("Selected date does not fall under any period");
                }

                #region Validate Employee
                if (hfEmployeeID.Value == string.Empty)
                {
                    this._PlanId = 0;
                    throw new Exception("No employee found");
                }
                #endregion

                #region Module
                IBLModule ObjModule = SetupBLFactory.GetModule() as IBLModule;

                IEnvelope objEnv = new Envelope();
                objEnv.SetMaster("PRFM");

                DataSet dsMdule = ObjBLMod.GetByNature(objEnv).GetMaster() as DataSet;

                if (dsMdule.Tables[0].Rows.Count > 0)
                {
                    if (dsMdule.Tables[0].Rows[0]["MODULE_ID"] != null && dsMdule.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                    {
                        this._ModuleId = Convert.ToInt32(dsMdule.Tables[0].Rows[0]["MODULE_ID"].ToString());
                    }
                    else
                    {
                        throw new Exception("Module not available");
                    }
                }
                else
                {
                    throw new Exception("Module not available");
                }
                #endregion
                #region Fill Declaration Values

                this._CandidateId = hfEmployeeID.Value;
                this._DepartmentID = this.ddlDepartment.SelectedItem.Value;
                this._LocationID = this.ddlLocation.SelectedItem.Value;
                this._SectionID = this.ddlSection.SelectedItem.Value;
                this._JD_ID = this.ddlJobPosition.SelectedItem.Value;
                this._EmployeeTypeId = this.ddlEmployeeType.SelectedItem.Value;



                #endregion

                #region Generate Appraisal Schedule
                if (GenrateSchedule(_NewHireTypeTitle) < 1)
                {
                    throw new Exception("Schedule Generation Failed");
                }
                #endregion

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Schedule Generated Successfully", MessageType.Success);

            }

            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                if (exp.Message.Trim().ToString().Length > 60)
                {
                    Utilities.SetMessage(lblMessage, exp.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, exp.Message.ToString(), MessageType.Error);
                }
            }
        }

        #endregion
    }
}
