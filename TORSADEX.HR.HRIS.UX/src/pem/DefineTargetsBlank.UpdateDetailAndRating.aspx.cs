/*
 * Supports the page that defines objective targets and details, recording ratings and keeping
 * stored totals in step with them. Every rating is measured against the size of the assessment
 * paper scale, which each method takes as the count of rows the scale business object returns.
 * When a detail row is saved successfully, UpdateDetal calls UpdateObjectiveRating, which averages
 * the objective's stored detail ratings and writes the objective total back.
 * UpdateObjecDetailRating works one level lower: it averages section ratings per reviewer level
 * into a single detail row. Methods that show errors switch the success and error images and put a
 * shortened exception message into lblMessage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Configuration.Provider;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargetsBlank : BaseClass
    {

        #region Implemented Methods

        /// <summary>
        /// Builds an ObjtDetailSchema from the raw text values of one detail row and saves it. A
        /// value that is null or only whitespace leaves its field unset on the schema. A value that
        /// is present but not numeric makes Convert throw, and the catch shows the error. The
        /// return value is 0 on every path, so callers cannot learn from it whether the save
        /// succeeded.
        /// </summary>
        int UpdateDetal(string txtObjectiveDetailId, string ObjectiveId, string _Milestome,
                                      string _Rating, string _AssesseRemarks,
                                      string _HODRating, string _HODRemarks,
                                      string _RevRating, string _RevRemarks,
                                      string _Rev1Rating, string _Rev1Remarks,
                                      string _Rev2Rating, string _Rev2Remarks, int _AddTask)
        {
            // Both business objects come from the factory on each call, and the method keeps no
            // state between calls.
            IBLObjectives BLObjective = PerformanceBLFactory.GetObjectives();
            IBLAssessmentPaperScale BLAssePaper = PerformanceBLFactory.GetAssessmentPaperScale();

            ObjtDetailSchema _objtDt = new ObjtDetailSchema();
            DataSet dsAssePaper = new DataSet();
            int _MaxAssePaper = 0;
            int _Success = 0;
            try
            {
                // The scale size is the number of ASTPPRSCL_ID values in the scale table. With
                // five scale rows, a rating of 4 becomes 4 / 5 * 100 = 80 percent. If no rows come
                // back, the size stays 0.
                dsAssePaper = BLAssePaper.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if ((dsAssePaper.Tables.Count > 0) && (dsAssePaper.Tables[0].Rows.Count > 0))
                {
                    _MaxAssePaper = Convert.ToInt32(dsAssePaper.Tables[0].Compute("Count( ASTPPRSCL_ID )", ""));
                }

                // Both ids must be numeric text. Convert.ToInt32 turns a null string into 0 and
                // throws on any other non-numeric text.
                _objtDt.ID = Convert.ToInt32(txtObjectiveDetailId);
                _objtDt.ObjectiveID = Convert.ToInt32(ObjectiveId);
                _objtDt.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                // The milestone, like each remarks field below, is stored only when it has
                // non-blank text, so blank input never overwrites the field with an empty value.
                if ((_Milestome != null) && (_Milestome.Trim().ToString() != ""))
                {
                    _objtDt.Milestone = _Milestome;
                }
                _objtDt.AddTask = _AddTask;

                if ((_Rating != null) && (_Rating.Trim().ToString() != ""))
                {
                    _objtDt.Rating = Convert.ToDouble(_Rating);
                }
                if ((_AssesseRemarks != null) && (_AssesseRemarks.Trim().ToString() != ""))
                {
                    _objtDt.AssessRemarks = _AssesseRemarks;
                }
                // PercentAge is set from each reviewer rating that is present, in the order HOD,
                // Rev, Rev1, Rev2. The last level that has a rating decides the stored percentage.
                // For example, HOD 4 and Rev1 3 on a 5-point scale give 60, not 80.
                if ((_HODRating != null) && (_HODRating.Trim().ToString() != ""))
                {
                    _objtDt.HODRating = Convert.ToDouble(_HODRating);
                    _objtDt.PercentAge = (Convert.ToDouble(_HODRating) / _MaxAssePaper) * 100;
                }
                if ((_HODRemarks != null) && (_HODRemarks.Trim().ToString() != ""))
                {
                    _objtDt.HODRemarks = _HODRemarks;
                }
                if ((_RevRating != null) && (_RevRating.Trim().ToString() != ""))
                {
                    _objtDt.RevRating = Convert.ToDouble(_RevRating);
                    _objtDt.PercentAge = (Convert.ToDouble(_RevRating) / _MaxAssePaper) * 100;
                }
                if ((_RevRemarks != null) && (_RevRemarks.Trim().ToString() != ""))
                {
                    _objtDt.RevRemarks = _RevRemarks;
                }
                if ((_Rev1Rating != null) && (_Rev1Rating.Trim().ToString() != ""))
                {
                    _objtDt.Rev1Rating = Convert.ToDouble(_Rev1Rating);
                    _objtDt.PercentAge = (Convert.ToDouble(_Rev1Rating) / _MaxAssePaper) * 100;
                }
                if ((_Rev1Remarks != null) && (_Rev1Remarks.Trim().ToString() != ""))
                {
                    _objtDt.Rev1Remarks = _Rev1Remarks;
                }
                if ((_Rev2Rating != null) && (_Rev2Rating.Trim().ToString() != ""))
                {
                    _objtDt.Rev2Rating = Convert.ToDouble(_Rev2Rating);
                    _objtDt.PercentAge = (Convert.ToDouble(_Rev2Rating) / _MaxAssePaper) * 100;
                }
                if ((_Rev2Remarks != null) && (_Rev2Remarks.Trim().ToString() != ""))
                {
                    _objtDt.Rev2Remarks = _Rev2Remarks;
                }

                // The schema goes to the business layer inside an envelope, which is how every
                // call in this class passes its argument.
                IEnvelope _envelope = new Envelope();
                _envelope.SetMaster(_objtDt);
                _Success = BLObjective.EditObjectiveDetails(_envelope);
                // The objective total is recalculated only when the edit reports at least one
                // affected row. Exceptions thrown there are caught by the handler below.
                if (_Success > 0)
                {
                    UpdateObjectiveRating(_objtDt.ObjectiveID);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                // Messages of 80 characters or more are cut to their first 80 characters so they
                // fit the message label.
                if (ex.Message.Trim().ToString().Length < 80)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 80), MessageType.Error);
                }
            }
            return 0;
        }

        /// <summary>
        /// Deletes one detail row, passing its id to the business layer as a string. The method
        /// returns the count the business layer reports, or 0 after an exception has been shown in
        /// the message label.
        /// </summary>
        int DeleteDetail(int lblDetailId)
        {
            try
            {
                IBLObjectives BLObjective = PerformanceBLFactory.GetObjectives();

                IEnvelope _envelope = new Envelope();
                _envelope.SetMaster(lblDetailId.ToString());

                return BLObjective.RemoveObjectiveDetails(_envelope);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                if (ex.Message.Trim().ToString().Length < 80)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 80), MessageType.Error);
                }
            }
            return 0;
        }

        /// <summary>
        /// Passes the detail id unchanged in an envelope and returns the DataSet from the business
        /// layer's average rating query, without catching errors.
        /// </summary>
        System.Data.DataSet GetAverageRating(string ObjectiveDtId)
        {
            IBLObjectives BLObjective = PerformanceBLFactory.GetObjectives();

            IEnvelope _envel = new Envelope();
            _envel.SetMaster(ObjectiveDtId);

            DataSet _dsObjectives = (DataSet)BLObjective.GetAverageRatingByObjtDetailID(_envel).GetMaster();

            return _dsObjectives;
        }

        /// <summary>
        /// Same pattern as GetAverageRating, but it returns the total points held for one objective
        /// id.
        /// </summary>
        System.Data.DataSet GetTotalPointsObjtDetail(string ObjtiveId)
        {
            IBLObjectives BLObjective = PerformanceBLFactory.GetObjectives();

            IEnvelope _envel = new Envelope();
            _envel.SetMaster(ObjtiveId);

            DataSet _dsObjectives = (DataSet)BLObjective.GetTotalPointsByObjtiveID(_envel).GetMaster();

            return _dsObjectives;
        }

        /// <summary>
        /// This averages the ratings across all detail rows of an objective and stores the result
        /// as a fraction of the scale size. Every positive rating from every reviewer level is
        /// summed, and the sum is divided by the number of those ratings. For example, row one
        /// has HOD 4 and Rev 3, and row two has HOD 5. That gives 12 / 3 = 4, and on a 5-point
        /// scale 4 / 5 = 0.8, shown as 80.
        /// </summary>
        void UpdateObjectiveRating(int ObjId)
        {
            // No try block here, so a failure in any call below reaches the caller. When
            // UpdateDetal is the caller, its catch reports it.
            IBLAssessmentPaperScale BLAssePaper = PerformanceBLFactory.GetAssessmentPaperScale();
            IBLObjectives BLObjectives = PerformanceBLFactory.GetObjectives();

            IEnvelope _envelope = new Envelope();
            ObjectivesSchema objtSc = new ObjectivesSchema();
            ObjtDetailSchema objtdetailSc = new ObjtDetailSchema();
            DataSet _dsObjtDetail = new DataSet();
            DataSet _dsAssePaper = new DataSet();
            Double _dPoints = 0;
            int _MaxAssePaper = 0;
            int _Int = 0;

            _dsAssePaper = BLAssePaper.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if ((_dsAssePaper.Tables.Count > 0) && (_dsAssePaper.Tables[0].Rows.Count > 0))
            {
                // The scale size is counted the same way as in UpdateDetal. It stays 0 when the
                // scale table is empty, and that sends the method into the else branch below.
                _MaxAssePaper = Convert.ToInt32(_dsAssePaper.Tables[0].Compute("Count( ASTPPRSCL_ID )", ""));
            }

            // The objective id is put in the detail schema's ID field because
            // GetDetailByObjectiveID reads its key from that schema.
            objtdetailSc.ID = ObjId;
            objtSc.ID = ObjId;
            _envelope.SetMaster(objtdetailSc);

            _dsObjtDetail = BLObjectives.GetDetailByObjectiveID(_envelope).GetMaster() as DataSet;

            if ((_dsObjtDetail.Tables.Count > 0) && (_dsObjtDetail.Tables[0].Rows.Count > 0))
            {
                for (int Int = 0; Int <= _dsObjtDetail.Tables[0].Rows.Count - 1; Int++)
                {
                    // A rating is counted only when it is present, non-empty and greater than
                    // zero. Zero and blank ratings therefore change neither the sum nor the
                    // divisor.
                    if ((_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_HODRating"] != null) &&
                         (_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_HODRating"].ToString() != "") &&
                         (Convert.ToDouble(_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_HODRating"].ToString()) > 0))
                    {
                        _dPoints += Convert.ToDouble(_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_HODRating"].ToString());
                        _Int++;
                    }

                    if ((_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_RevRating"] != null) &&
                         (_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_RevRating"].ToString() != "") &&
                         (Convert.ToDouble(_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_RevRating"].ToString()) > 0))
                    {
                        _dPoints += Convert.ToDouble(_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_RevRating"].ToString());
                        _Int++;
                    }

                    if ((_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_Rev1Rating"] != null) &&
                         (_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_Rev1Rating"].ToString() != "") &&
                         (Convert.ToDouble(_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_Rev1Rating"].ToString()) > 0))
                    {
                        _dPoints += Convert.ToDouble(_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_Rev1Rating"].ToString());
                        _Int++;
                    }

                    if ((_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_Rev2Rating"] != null) &&
                        (_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_Rev2Rating"].ToString() != "") &&
                        (Convert.ToDouble(_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_Rev2Rating"].ToString()) > 0))
                    {
                        _dPoints += Convert.ToDouble(_dsObjtDetail.Tables[0].Rows[Int]["ObjtDt_Rev2Rating"].ToString());
                        _Int++;
                    }
                }
                // Because only positive ratings are added, a positive sum means at least one
                // rating was counted, so _Int is never zero here.
                if (_dPoints > 0)
                {
                    _dPoints = Math.Round(_dPoints / _Int, 2);
                }
            }

            if ((_dPoints > 0) && (_MaxAssePaper > 0))
            {
                _dPoints = (_dPoints / _MaxAssePaper);
                // The text box shows the stored fraction times 100, while TotalAwards stores the
                // fraction itself.
                txt_TotalAwards.Text = Convert.ToString(_dPoints * 100);

                objtSc.TotalAwards = _dPoints;

                _envelope.SetMaster(objtSc);
                BLObjectives.UpdateObjtTotalPoints(_envelope);
            }
            else
            {
                txt_TotalAwards.Text = "";

                objtSc.TotalAwards = _dPoints;

                _envelope.SetMaster(objtSc);
                BLObjectives.UpdateObjtTotalPoints(_envelope);
            }
        }

        /// <summary>
        /// Averages the section ratings of one detail row separately for the employee and for each
        /// reviewer level, then writes all five averages to that detail row. Any exception is
        /// silently discarded, so a failure here leaves the row as it was and shows no message.
        /// </summary>
        void UpdateObjecDetailRating(int ObjDetId)
        {
            IBLAssessmentPaperScale BLAssePaper = PerformanceBLFactory.GetAssessmentPaperScale();
            IBLObjectives BLObjectives = PerformanceBLFactory.GetObjectives();

            IEnvelope _envelope = new Envelope();
            ObjtDetailSchema objtdetailSc = new ObjtDetailSchema();
            DataSet _dsObjtDetailSec = new DataSet();
            DataSet _dsAssePaper = new DataSet();
            Double _dEmpPoints = 0;
            Double _dHODPoints = 0;
            Double _dRevPoints = 0;
            Double _dRev1Points = 0;
            Double _dRev2Points = 0;
            int _MaxAssePaper = 0;
            int _EmpInt = 0, _HODInt = 0, _RevInt = 0, _Rev1Int = 0, _Rev2Int = 0;

            try
            {
                _dsAssePaper = BLAssePaper.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if ((_dsAssePaper.Tables.Count > 0) && (_dsAssePaper.Tables[0].Rows.Count > 0))
                {
                    _MaxAssePaper = Convert.ToInt32(_dsAssePaper.Tables[0].Compute("Count( ASTPPRSCL_ID )", ""));
                }

                // GetObjtDtSectionByDetailID takes the detail id as a string envelope master.
                _envelope.SetMaster(ObjDetId.ToString());

                _dsObjtDetailSec = BLObjectives.GetObjtDtSectionByDetailID(_envelope).GetMaster() as DataSet;

                if ((_dsObjtDetailSec.Tables.Count > 0) && (_dsObjtDetailSec.Tables[0].Rows.Count > 0))
                {
                    for (int Int = 0; Int <= _dsObjtDetailSec.Tables[0].Rows.Count - 1; Int++)
                    {
                        // Each level keeps its own sum and count. A section rated only by HOD adds
                        // nothing to the employee or the other reviewer averages.
                        if ((_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rating"] != null) &&
                             (_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rating"].ToString() != "") &&
                             (Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rating"].ToString()) > 0))
                        {
                            _dEmpPoints += Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rating"].ToString());
                            _EmpInt++;
                        }

                        if ((_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_HODRating"] != null) &&
                             (_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_HODRating"].ToString() != "") &&
                             (Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_HODRating"].ToString()) > 0))
                        {
                            _dHODPoints += Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_HODRating"].ToString());
                            _HODInt++;
                        }

                        if ((_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_RevRating"] != null) &&
                             (_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_RevRating"].ToString() != "") &&
                             (Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_RevRating"].ToString()) > 0))
                        {
                            _dRevPoints += Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_RevRating"].ToString());
                            _RevInt++;
                        }

                        if ((_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rev1Rating"] != null) &&
                             (_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rev1Rating"].ToString() != "") &&
                             (Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rev1Rating"].ToString()) > 0))
                        {
                            _dRev1Points += Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rev1Rating"].ToString());
                            _Rev1Int++;
                        }

                        if ((_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rev2Rating"] != null) &&
                            (_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rev2Rating"].ToString() != "") &&
                            (Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rev2Rating"].ToString()) > 0))
                        {
                            _dRev2Points += Convert.ToDouble(_dsObjtDetailSec.Tables[0].Rows[Int]["ObjtDtSec_Rev2Rating"].ToString());
                            _Rev2Int++;
                        }
                    }

                    // Each level's average is taken only when its sum is positive, which
                    // guarantees a non-zero count. A level with no positive ratings stays 0. For
                    // example, HOD ratings 3 and 5 across two sections give 8 / 2 = 4.
                    if (_dEmpPoints > 0)
                    {
                        _dEmpPoints = Math.Round(_dEmpPoints / _EmpInt, 2);
                    }
                    if (_dHODPoints > 0)
                    {
                        _dHODPoints = Math.Round(_dHODPoints / _HODInt, 2);
                    }
                    if (_dRevPoints > 0)
                    {
                        _dRevPoints = Math.Round(_dRevPoints / _RevInt, 2);
                    }
                    if (_dRev1Points > 0)
                    {
                        _dRev1Points = Math.Round(_dRev1Points / _Rev1Int, 2);
                    }
                    if (_dRev2Points > 0)
                    {
                        _dRev2Points = Math.Round(_dRev2Points / _Rev2Int, 2);
                    }
                }

                {
                    objtdetailSc.ID = ObjDetId;
                    objtdetailSc.Rating = _dEmpPoints;
                    objtdetailSc.HODRating = _dHODPoints;
                    objtdetailSc.RevRating = _dRevPoints;
                    objtdetailSc.Rev1Rating = _dRev1Points;
                    objtdetailSc.Rev2Rating = _dRev2Points;
                    // Only the HOD average sets the percentage here. With HOD average 4 on a
                    // 5-point scale it is 80. When there is no HOD average or no scale, PercentAge
                    // is left unset on the schema.
                    if ((_dHODPoints > 0) && (_MaxAssePaper > 0))
                    {
                        objtdetailSc.PercentAge = (_dHODPoints / _MaxAssePaper) * 100;
                    }

                    _envelope.SetMaster(objtdetailSc);
                    BLObjectives.UpdateObjtDetailRating(_envelope);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the scale table with one extra row, ASTPPRSCL_ID "0" titled "Select", appended
        /// at the end, ready to bind to a rating drop-down. The extra row goes into the DataSet the
        /// business layer returned and is not saved anywhere.
        /// </summary>
        public DataTable GetRating()
        {
            IBLOperations BLOp = PerformanceBLFactory.GetAssessmentPaperScale();
            IEnvelope _envelope = new Envelope();

            DataSet _dsRating = (DataSet)BLOp.GetAll(RecordStatus.All).GetMaster();

            DataView dv = new DataView();

            // Rows.Add(1) fills the first column with 1, and the two lines after it overwrite the
            // id and title of that last row.
            _dsRating.Tables[0].Rows.Add(1);
            _dsRating.Tables[0].Rows[_dsRating.Tables[0].Rows.Count - 1]["ASTPPRSCL_ID"] = "0";
            _dsRating.Tables[0].Rows[_dsRating.Tables[0].Rows.Count - 1]["ASTPPRSCL_TITLE"] = "Select";

            // The sort is set on the table's DefaultView. Binding the returned table to a control
            // goes through that view, so "Select" can appear in id order rather than last.
            dv = _dsRating.Tables[0].DefaultView;
            dv.Sort = "ASTPPRSCL_ID";

            return _dsRating.Tables[0];
        }

        /// <summary>
        /// Joins every non-blank scale description into lbl_Title, in the order the rows arrive.
        /// The first description follows one leading space and later ones follow " - ". For
        /// example, descriptions "Poor" and "Good" give " Poor - Good".
        /// </summary>
        void UpdateTitle()
        {
            IBLAssessmentPaperScale BLAssePaper = PerformanceBLFactory.GetAssessmentPaperScale();
            DataSet _dsAssePaper = new DataSet();
            string _sTitle = "";

            try
            {
                _dsAssePaper = BLAssePaper.GetAll(RecordStatus.All).GetMaster() as DataSet;
                // If the scale is empty, the label is not touched and keeps its earlier text.
                if ((_dsAssePaper.Tables.Count > 0) && (_dsAssePaper.Tables[0].Rows.Count > 0))
                {
                    for (int Int = 0; Int <= _dsAssePaper.Tables[0].Rows.Count - 1; Int++)
                    {
                        if ((_dsAssePaper.Tables[0].Rows[Int]["ASTPPRSCL_DESCRIPTION"] != null) &&
                             (_dsAssePaper.Tables[0].Rows[Int]["ASTPPRSCL_DESCRIPTION"].ToString().Trim() != ""))
                        {
                            if ((_sTitle == null) || (_sTitle.Trim() == ""))
                            {
                                _sTitle = _sTitle + " " + _dsAssePaper.Tables[0].Rows[Int]["ASTPPRSCL_DESCRIPTION"].ToString().Trim();
                            }
                            else
                            {
                                _sTitle = _sTitle + " - " + _dsAssePaper.Tables[0].Rows[Int]["ASTPPRSCL_DESCRIPTION"].ToString().Trim();
                            }
                        }
                    }
                    lbl_Title.Text = _sTitle;
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                // Errors here are cut to 60 characters instead of the 80 used by the other
                // handlers.
                if (ex.Message.ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Reloads the Telerik grid only on postback and only when an objective id has already been
        /// kept in ViewState. On the first request, and before an objective is chosen, the grid is
        /// not filled from here.
        /// </summary>
        protected void GridView1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if ((Page.IsPostBack) && (ViewState["ObjectiveID"] != null) && (ViewState["ObjectiveID"].ToString() != ""))
            {
                LoadDetailGrid();
            }
        }

        protected void GridView1_DataBound(object source, EventArgs e)
        {
            try
            {
                if (Utilities.Index >= 0)
                {
                }
            }
            catch
            {
            }
        }
        #endregion

    }
}
