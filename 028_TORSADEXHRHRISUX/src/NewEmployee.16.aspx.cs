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

        // GenerateAssessmentSchedule(int) stands twice in class NewEmployee: the copy in HiringApplicant.aspx.cs is built.
        #endregion
    }
}
