/*
 * Loads contract details into the page from either an existing employee or an applicant's job
 * offer, and also resets the page grids and selects a calendar period. GetEmployee and
 * GetApplicant each send an envelope to recruitment business logic and pass the returned DataSet,
 * with the ID, to BindData. ClearLocalDataTables empties four page-level tables and rebinds their
 * grids. FilterPeriodDropDownByJoiningDate reads _dsCalenderPeriod, so that data set must be
 * filled first.
 */
#region Directives

using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using System.Data.Common;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using System.Web;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region Methods

        private void FilterPeriodDropDownByJoiningDate()
        {
            DateTime _startDate, _joinDate;
            bool flag;
            if (rdp_JoiningDate.SelectedDate.HasValue)
            {
                _joinDate = rdp_JoiningDate.SelectedDate.Value;
                foreach (DataRow dr in _dsCalenderPeriod.Tables[0].Rows)
                {
                    _startDate = Convert.ToDateTime(dr["CLP_DATESTART"]);
                   flag= _joinDate.Equals(_startDate);
                    // Picks the first row in table order that is in the joining year and starts in
                    // the joining month or later. For example, joining in month 5 with rows
                    // starting in months 1, 4, 5 and 6 selects the month-5 row. If no row matches,
                    // the selection is left unchanged.
                    if (_joinDate.Month <= _startDate.Month && _joinDate.Year == _startDate.Year)
                    {
                        rdc_Calender_Period.SelectedValue = dr["CLP_ID"].ToString();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Only the rows are cleared, so the columns remain; each grid is rebound so it shows the
        /// empty table.
        /// </summary>
        private void ClearLocalDataTables()
        {
            dtQualification.Rows.Clear();
            gvQualification.DataSource = dtQualification;
            gvQualification.DataBind();

            dtSkill.Rows.Clear();
            gvSkills.DataSource = dtSkill;
            gvSkills.DataBind();

            dtExperience.Rows.Clear();
            gvExperience.DataSource = dtExperience;
            gvExperience.DataBind();

            dtAssignJd.Rows.Clear();
            RadGridAssignJd.DataSource = dtAssignJd;
            RadGridAssignJd.DataBind();
        }
        private void GetEmployee(string employeeId)
        {
            if (string.IsNullOrEmpty(employeeId)) return;
            IBLContract bl = RecruitmentBLFactory.GetContract();
            IEnvelope env = new Envelope();
            ContractSchema skeleton = new ContractSchema();
            skeleton.EmployeeID = employeeId;
            env.SetMaster(skeleton);

            // The cast uses `as`, so a master that is not a DataSet gives null and nothing is
            // bound.
            DataSet ds = (bl.GetAllDetails(env).GetMaster()) as DataSet;
            DataView dv = new DataView();

            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    BindData(ds, employeeId);
                }
        }
        private void GetApplicant(string applicantId)
        {
            // The ID "000" is treated the same as having no applicant.
            if (string.IsNullOrEmpty(applicantId) || applicantId.Equals("000")) return;
            IBLJobOffer bl = RecruitmentBLFactory.GetJobOffer();
            IEnvelope env = new Envelope();

            // Here the bare ID string is the master, whereas GetEmployee wraps the ID in a
            // ContractSchema.
            env.SetMaster(applicantId);
            DataSet ds = bl.GenerateContract(env).GetMaster() as DataSet;

            BindData(ds, applicantId);
        }
        #endregion
    }
}
