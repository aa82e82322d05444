/*
 * Code-behind for a request page: it generates and saves an attendance grid, submits the dynamic
 * template request, runs an actor-change popup, opens attachment windows, loads an employee
 * picture and fills the left-hand template menu. Its handlers share state through Session keys.
 * TextBoxCount sizes the value array. TextDataArray holds the values that the client callback
 * RaiseCallbackEvent writes and that Generate_Click reads. attenGrid switches the attendance path
 * on. The usual order is: callbacks fill the values, Generate_Click builds the attendance grid,
 * and SaveChanges_Click writes attendance and then template rows. SaveChanges_Click also stores
 * SeqNO, which btnOk_Click uses to delete the request when the actor popup is dismissed without
 * submitting.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using Telerik.Web.UI;
using System.IO;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
        #region "InsertAttendence"
        // insert attendence
        /// <summary>
        /// Save attendence To Temp And Log DB
        /// </summary>
        /// <returns></returns>
        private int InsertAttendenceToDB()
        {
            IBLTempWFAttendence BLObj = EssBLFactory.GetTempWFAttendence();
            // One schema object and one envelope (below) serve every grid row. Each iteration
            // overwrites every field before Insert, so no value carries over from the previous
            // row.
            TempWFSchema TAObj = new TempWFSchema();

            IEnvelope objEnvelope = new Envelope();
            // Holds only the result of the last Insert call, and stays 0 when the grid has no
            // items.
            int iSucess = 0;
                // Paging is switched off and the grid rebound so that MasterTableView.Items holds
                // every row, not just the visible page. Otherwise only one page of attendance
                // would be saved.
                GridAttendance.AllowPaging = false;
                
            
                GridAttendance.Rebind();
                foreach (GridDataItem item in GridAttendance.MasterTableView.Items)
                {
                    
                    // Cells are read by column unique name. TIME_IN, TIME_OUT and REMARKS are
                    // editable template controls, while the other columns come from their rendered
                    // text.
                    string tmpId = ((GridEditableItem)item)["TMP_ID"].Text;
                    string period = ((GridEditableItem)item)["PERIOD"].Text;
                    string empId = ((GridEditableItem)item)["EMP_ID"].Text;
                    RadTimePicker timeIn = (RadTimePicker)((GridEditableItem)item)["TIME_IN"].FindControl("tpEditTimeIn");
                    RadTimePicker timeOut = (RadTimePicker)((GridEditableItem)item)["TIME_OUT"].FindControl("tpEditTimeOut");
                    // WORK_HOURS and DATE are parsed from the cell text with Convert, so the text
                    // must parse under the current culture.
                    decimal workHours = Convert.ToDecimal(((GridEditableItem)item)["WORK_HOURS"].Text);
                    DateTime dt = Convert.ToDateTime(((GridEditableItem)item)["DATE"].Text).Date;
                    string day = ((GridEditableItem)item)["DAY"].Text;
                    TextBox remarks = (TextBox)((GridEditableItem)item)["REMARKS"].FindControl("txtRemarksEdit");



                   
                        // The serial number is asked for again for each row, immediately before
                        // that row is inserted.
                        TAObj.S_NO = BLObj.GetMaxSNOTempWFAttendence();
                        TAObj.WF_ID = lblWFId.Text;
                        TAObj.TMP_ID = tmpId;
                        // lblSeqNo must hold an integer, or Convert.ToInt32 throws and the loop
                        // stops.
                        TAObj.FLD_SEQUENCENO = Convert.ToInt32(lblSeqNo.Text);
                        TAObj.EMP_ID = empId;
                        TAObj.TWF_DATE = dt;
                        TAObj.PERIOD = period;
                        TAObj.TWF_DAY = day;
                        // Joins the row's date with the picker's clock time. For example, a picker
                        // at 09:15 gives that date at 09:15:00. An empty picker yields a default
                        // DateTime, whose TimeOfDay is 00:00:00, so the stored time becomes
                        // midnight of the row's date.
                        TAObj.TWF_TIME_IN = Convert.ToDateTime(dt.Date.ToShortDateString() + " " + timeIn.SelectedDate.GetValueOrDefault().TimeOfDay.ToString());
                        TAObj.TWF_TIME_OUT = Convert.ToDateTime(dt.Date.ToShortDateString() + " " + timeOut.SelectedDate.GetValueOrDefault().TimeOfDay.ToString());
                        TAObj.TWF_WORK_HOURS = workHours;
                        TAObj.TWF_REMARKS = remarks.Text;

                        objEnvelope.SetMaster(TAObj);
                        iSucess = BLObj.Insert(objEnvelope);
                    
                }

                // Restores paging and rebinds so the page shows the paged view again after the
                // full-grid pass.
                GridAttendance.AllowPaging = true;
                
                GridAttendance.Rebind();
            
            return iSucess;
        }
        #endregion
        /// <summary>
        /// Returns "00:00:00" for an empty string or null, and the input unchanged otherwise. This
        /// gives time parsing a fallback value.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string _result = string.Empty;
            if (_value == "")
                _result = "00:00:00";
            else if (_value == null)
                _result = "00:00:00";
            else
                _result = _value;
            return _result;
        }
        #region "CalculateWorkHours"
        //this function will return time in Hours and Minutes  eg 9:12 hour 
        private double CalculateWorkHours(DateTime _in, DateTime _out, DateTime _arrivalDate, DateTime _departureDate)
        {
            string _timeOut = _out.ToString("hh:mm:ss tt");
            string _timeOutDate = _departureDate.ToString("MM/dd/yyyy");
            string timeOutStr = _timeOutDate + ' ' + _timeOut;

            // Takes the calendar date from _departureDate and the clock time from _out. For
            // example, _out at 17:42:00 on any day with departure date D gives D 17:42:00.
            DateTime timeOut = new DateTime(_departureDate.Year, _departureDate.Month, _departureDate.Day, _out.Hour, _out.Minute, _out.Second);


            string _timeIn = _in.ToString("hh:mm:ss tt");
            string _timeInDate = _arrivalDate.ToString("MM/dd/yyyy");
            string timeInStr = _timeInDate + ' ' + _timeIn;

            DateTime timeIn = new DateTime(_arrivalDate.Year, _arrivalDate.Month, _arrivalDate.Day, _in.Hour, _in.Minute, _in.Second);
            string totalHrs = string.Empty;
            double DblHrs = 0;

            // When either the arrival date or the arrival time is DateTime.MinValue, the result is
            // 0. The same holds for the departure pair just below.
            if (_in == DateTime.MinValue || _arrivalDate == DateTime.MinValue)
            {
                return DblHrs;
            }
            else if (_out == DateTime.MinValue || _departureDate == DateTime.MinValue)
            {
                return DblHrs;
            }
            // When the combined arrival is later than the combined departure, the method falls
            // through and returns 0, not a negative span.
            if (timeIn <= timeOut)
            {
                TimeSpan span = timeOut.Subtract(timeIn);
                // Builds "hours.minutes" as text and parses it as a double, so minutes are not a
                // decimal fraction. For example, 08:30 to 17:42 gives 9h12m, "9.12" and 9.12, and
                // 5 minutes gives "9.05". TimeSpan.Hours holds only the hours within a day, so
                // whole days are not added.
                DblHrs = Convert.ToDouble(span.Hours + "." + span.Minutes.ToString("00"));
                return DblHrs;
            }
            return DblHrs;
        }
        #endregion

        /// <summary>
        /// Generate Button CLick
        /// This where the Attendence gets generated 
        /// and the fourth grid for Attachment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region "Attendence Generate On Click"
        protected void Generate_Click(object sender, EventArgs e)
        {
            // Both message areas are reset first, so a message left from a previous postback does
            // not remain on screen.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            imgsuccess2.Visible = false;
            imgerror2.Visible = false;
            Utilities.SetMessage(lblMessage2, "", MessageType.Success);
            try
            {
                // This where the attendence is called
                int noOfColumns = int.Parse(Session["TextBoxCount"].ToString());
                // TextBoxCount must be in Session, or int.Parse fails before the try can recover.
                // Values posted through RaiseCallbackEvent replace this empty array when
                // TextDataArray exists.
                string[] textBoxValuesFetched = new string[noOfColumns];

                if (Session["TextDataArray"] != null)
                    textBoxValuesFetched = (string[])Session["TextDataArray"];

                if (Session["attenGrid"] != null)
                {
                    if (Session["attenGrid"].ToString() == "1")
                    {
                        // startDateindex and endDateIndex are stored as boxed ints and select
                        // which entries of the value array hold the period dates. When either
                        // entry is null, the exception below is thrown.
                        if (textBoxValuesFetched[(int)Session["startDateindex"]] != null && textBoxValuesFetched[(int)Session["endDateIndex"]] != null)
                        {
                           
                            // The grid is built from the two date strings, bound and then revealed
                            // by clearing the attendance table's display style.
                            AttendanceGrid(0, textBoxValuesFetched[(int)Session["startDateindex"]], textBoxValuesFetched[(int)Session["endDateIndex"]]);
                            GridAttendance.DataBind();
                            GridAttendance.Visible = true;
                            tbAttendance.Style["display"] = "";



                        }
                        else
                        {
                            // The catch below shows this text in lblMessage, so the user sees it
                            // as a validation message.
                            throw new Exception("Please Select Both Dates");
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
            // Runs after the try/catch on every outcome, so the dynamic template controls are
            // rebuilt whether generation succeeded or failed.
            CreateControlsAndBindfourColumns(lblTmpId.Text);
        }
        #endregion

        #region "Save Changes On Click"
        /// <summary>
        /// This where we save the changes form gridview 1 2 3 and 4 to the Memo Database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                // Clears both message areas before a new save attempt.
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Success);

                IBLCreateTemplateRequest objMaster = WFBLFactory.GetCreateTemplateRequest();
                IEnvelope objEnvelope = new Envelope();

                // The envelope carries the template id text, and GetTableByTmpName returns a
                // DataSet describing the template.
                objEnvelope.SetMaster(lblTmpId.Text);

                DataSet ds = (DataSet)objMaster.GetTableByTmpName(objEnvelope).GetMaster();

                string _id = string.Empty;
                string _tableName = string.Empty;
                // Only the first row is used. With no rows, _id and _tableName stay empty and
                // lblTemplateName keeps its previous text.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    _id = ds.Tables[0].Rows[0]["TMP_ID"].ToString();
                    _tableName = ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                    lblTemplateName.Text = ds.Tables[0].Rows[0]["TMP_NAME"].ToString();
                }

                // lblTmpTableName is read later by MarkSystemApprove and by btnOk_Click when it
                // deletes a cancelled request.
                lblTmpTableName.Text = _tableName;

                int _success = 0;

                int _sucessAudit = 0;
                int _sucess = 0;
                try {

                
                // The loan check runs only when the LoanWorkflow setting exists and equals "1".
                // Any exception from this check or the ones below is handled in the catch.
                if (System.Configuration.ConfigurationManager.AppSettings["LoanWorkflow"] != null)
                {
                    if (System.Configuration.ConfigurationManager.AppSettings["LoanWorkflow"].ToString() == "1")
                    {
                         CheckEligiblitybyLoanType();
                    }
                }
                // Session["attenGrid"] must be set here, because ToString is called on it without
                // a null check.
                if( Session["attenGrid"].ToString() == "1")
                {
                    // With attendance rows present, they are saved first, and then the grid and
                    // the save button are disabled so the same rows are not submitted again. With
                    // none, the request is refused through the catch.
                    if (dtAttendence.Rows.Count > 0)
                    {
                        InsertAttendenceToDB();
                        this.GridAttendance.Enabled = false;
                        SaveChanges.Enabled = false;
                    }
                    else{
                        throw new Exception("Request Cannot Be Submitted Without Attendence");
                    }
                }
                // The CheckLeaves setting must exist, because ToString is called on it directly.
                // When it is "1", submitted leaves and annual leaves for emp_id are checked in
                // that order.
                if (System.Configuration.ConfigurationManager.AppSettings["CheckLeaves"].ToString() == "1")
                    {
                        CheckSubmitLeaves(emp_id);
                    }

                
                
                if (System.Configuration.ConfigurationManager.AppSettings["CheckLeaves"].ToString() == "1")
                    {
                        CheckAnnualLeaves(emp_id);
                    }
                    // The expense-detail check always runs, whatever the settings.
                    CheckExpenseDetailGridHasData();
                
                // This is the last step of the try body. Everything after the catch runs on both
                // paths.
                CreateTemplateTable(ds, objMaster);

                } catch (Exception ex)
                {

                    // The error icon is shown first. A later successful branch switches it back to
                    // the success icon.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    try
                    {
                        // Check for exceetion message
                       int sucess   = Utilities.GetExceptionMessageFoExitsTable(ex.Message);
                       // When both period ids are set and differ, they are reset and a same-month
                       // message is thrown to the inner catch, which displays it.
                       if (_startclpid != 0 && endPeriod != 0)
                       {
                           if (_startclpid != endPeriod)
                           {
                            _startclpid = 0;
                            endPeriod = 0;
                            throw new Exception("Please Select the start date and end date of same month");
                           }
                       }
                        if (sucess == 0)
                        {


                            // Within this method, the insert scripts run only on this branch,
                            // inside the catch.
                            objEnvelope.SetMaster(ds);
                            // Create table if not exists
                            int _xresCreateTable = objMaster.CreateTable(objEnvelope);
                            int _xresCreateHisTable = objMaster.CreateHistoryTable(objEnvelope);

                            // Inserts the response to the template files created
                            if ((_xresCreateTable == -1 && _xresCreateHisTable == -1) || (_xresCreateTable == 0 && _xresCreateHisTable == 0))
                            {
                                // Runs only when both create calls returned -1 or both returned 0.
                                // It inserts the request into the template table and then the
                                // history table, and then checks attached evidence.
                                string _insertScript = MakeInsertFieldScript(_id, _tableName, objMaster);
                                _success = objMaster.InsertTemplateData(_insertScript);

                                string _insertHistoryScript = MakeInsertHistoryFieldScript(_id, _tableName, objMaster);
                                _sucessAudit = objMaster.InsertTemplateData(_insertHistoryScript);

                                // attaching with after save
                                CheckAttachEvidenceAttached();
                            }
                            // Continues when both inserts returned 1 or both returned 0.
                            if ((_success == 1 && _sucessAudit == 1) || (_success == 0 && _sucessAudit == 0))
                            {

                                // This where the Template Table is tagged that it has created.


                                WFTemplateSchema oTable = new WFTemplateSchema();
                                // Marks the template as having its table created (TableCreated =
                                // 1). The follow-up steps run only when this update returns 1.
                                IEnvelope TemplateCreatedEnvelope = new Envelope();
                                oTable.WFTemplateID = lblTmpId.Text;
                                oTable.TableCreated = 1;
                                TemplateCreatedEnvelope.SetMaster(oTable);
                                _sucess = objMaster.EditTemplateTableCreatedTag(TemplateCreatedEnvelope);

                                if (_sucess == 1)
                                {
                                    // Expense details are collected only when the hidden tag label
                                    // reads "1".
                                    if (lblExpenseDetailShowTag.Text == "1")
                                    {
                                        GetAllExpenseDetail();
                                    }

                                    // Passes the current employee, workflow id, template id,
                                    // sequence number and table name for system approval, and then
                                    // checks whether the current stage allows actor changes.
                                    CommonMethods.MarkSystemApprove(objMaster,CommonMethods.UserContext.EmployeeID, lblWFId.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text), lblTmpTableName.Text);
                                    CheckWorkFlowStageActorModifiable(_currentsatge, _tableName);

                                    imgsuccess.Visible = true;
                                    imgerror.Visible = false;
                                    Utilities.SetMessage (lblMessage,"Record Saved Successfully",MessageType.Success);
                                    // Clears the session keys and hidden fields that held this
                                    // request's values, so the next request starts empty.
                                    Session["TextDataArray"] = null;
                                    Session["TextReqArray"] = null;
                                    Session["AttachEvidence"] = null;
                                    Session["PrintOption"] = null;
                                    Session["tmp_emp_id"] = null;
                                    Session["chkpos"] = null;
                                    chkvalue.Value = "";
                                    dateFromId.Value = "";
                                    dateToId.Value = "";

                                }
                            }
                                 
                        }
                        else
                        {
                            // A mapped message is used when one exists. Otherwise the raw
                            // exception text is shown, cut to its first 150 characters.
                            string _errorMsg = Utilities.GetExceptionMessage(ex.Message);
                            if (_errorMsg != null)
                                Utilities.SetMessage(lblMessage, _errorMsg, MessageType.Error);
                            else
                            {
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                if (lblMessage.Text.Length > 150)
                                    lblMessage.Text = lblMessage.Text.Substring(0, 150);
                            }
                        }

                    }
                    catch (Exception er)
                    {
                        // Handles failures inside the recovery path, including the same-month
                        // message. Unmapped text here is cut to 60 characters.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string _errorMsg = Utilities.GetExceptionMessage(er.Message);
                        if (_errorMsg != null)
                            Utilities.SetMessage(lblMessage, _errorMsg, MessageType.Error);
                        else
                        {
                            Utilities.SetMessage(lblMessage, er.Message, MessageType.Error);
                            if (lblMessage.Text.Length > 60)
                                lblMessage.Text = lblMessage.Text.Substring(0, 60);
                        }

                    }
               }

                // Keeps the sequence number so that btnOk_Click can delete this request's rows if
                // the actor popup is cancelled.
                SeqNO = lblSeqNo.Text;

                // Rebuilds the dynamic controls, checks attached evidence and refreshes the save
                // button on every outcome.
                CreateControlsAndBindfourColumns(lblTmpId.Text);
                CheckAttachEvidenceOnClick();
                UXUtilities.Refresh(new LinkButton[] { SaveChanges });
        }
        #endregion
        /// <summary>
        /// Client callback handler. The argument is "index`value". For example, "3`E100" stores
        /// E100 in slot 3 of the Session value array, which is created with TextBoxCount slots when
        /// it does not yet exist.
        /// </summary>
        public void RaiseCallbackEvent(string eventArgument)
        {
            string _empId = string.Empty;
            string argument = eventArgument;
            // Both parts are taken by splitting on the backtick. A non-numeric index makes
            // int.Parse throw, and a missing second part makes the indexer throw.
            int _textBoxClicked = int.Parse(argument.Split('`')[0]);

            argument = eventArgument;
            _empId = argument.Split('`')[1];

            int noOfColumns = int.Parse(Session["TextBoxCount"].ToString());

            string[] textArray = new string[noOfColumns];

            if (Session["TextDataArray"] != null)
                textArray = (string[])Session["TextDataArray"];

            // An index outside the array is ignored. In that case nothing is stored and sGetData
            // is not set to "Done".
            if (_textBoxClicked < 0 || _textBoxClicked >= textArray.Length)
                return;

            textArray[_textBoxClicked] = _empId;

            // The array is written back to Session, so later callbacks and Generate_Click see
            // every stored value.
            Session["TextDataArray"] = textArray;
            sGetData = "Done";
        }

        /// <summary>
        /// Returns sGetData, which RaiseCallbackEvent sets to "Done" after a successful store.
        /// </summary>
        public string GetCallbackResult()
        {
            return sGetData;
        }

        #region "Actor Changes"

        protected void btnSubmitActor_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before SubmitActor, so btnOk_Click can tell that the popup was
                // submitted rather than dismissed.
                _pressSubmitBtn = 1;
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Success);
                SubmitActor();
            }
            catch (Exception err)
            {
                imgerror2.Visible = true;
                imgsuccess2.Visible = false;
                Utilities.SetMessage(lblMessage2, err.Message, MessageType.Error);
            }
        }

        protected void btnOk_Click(object sender, EventArgs e)
        {

            try
            {
                int _success = 0;

                IBLWFTemplate objTable = WFBLFactory.GetWFTemplate();
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Success);
                // When the popup was not submitted, the request's rows are deleted from the
                // history table and then the template table, using workflow id, template id and
                // the stored SeqNO. The request is then reported as cancelled.
                if (_pressSubmitBtn == 0)
                {
                    _success = objTable.DeleteTemplateReqByCriteria(lblHisTableName.Text, lblWFId.Text, lblTmpId.Text, SeqNO);
                    _success = objTable.DeleteTemplateReqByCriteria(lblTmpTableName.Text, lblWFId.Text, lblTmpId.Text, SeqNO);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Request has been Cancelled", MessageType.Error);
                }
                // In every case the shared actor list is cleared, the popup hidden, the flag reset
                // and the dynamic controls rebuilt.
                GlobalVariableClass.LstActorModify.Clear();
                ModalPopupActor.Hide();
                _pressSubmitBtn = 0;
                CreateControlsAndBindfourColumns(lblTmpId.Text);
            }
            catch (Exception err)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage2, err.Message, MessageType.Error);
            }
        }
        #endregion "Actor Changes"

        #region "Attchement button"

        protected void button_click(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            // The cast requires the grid event to come from a data item.
            Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
            ClientScriptManager script = Page.ClientScript;
            // Opens AddEmail.aspx in a popup window. ClientScriptManager emits a block only once
            // per type and key, so within one request only the first "OpenWindow" registration is
            // written.
            script.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('AddEmail.aspx','EmpDefineAndTargetAttachEvidence','top=150,left=250, width=500, height=450');", true);
              // Also hides the client-side progress indicator through the AJAX ScriptManager.
              ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        #endregion "Attchement button"

        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            ClientScriptManager script = Page.ClientScript;
            // Calls the client function OpenSingleChangeWindow for the attach-evidence page. It
            // passes template id, sequence number, workflow id and the current employee in the
            // query string, with Mode=Attach.
            script.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + lblTmpId.Text + "&SeqNo="
                                                    + lblSeqNo.Text + "&WFId=" + lblWFId.Text + "&EmpId=" + CommonMethods.UserContext.EmployeeID + "&Mode=Attach');", true);           
        }
        protected void LinkButton5_Click(object sender, EventArgs e)
        {
            ClientScriptManager script = Page.ClientScript;
            // Opens the same AddEmail.aspx popup as button_click.
            script.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('AddEmail.aspx','EmpDefineAndTargetAttachEvidence','top=150,left=250, width=500, height=450');", true);        
        }
        #region "employee image functions"

        private void LoadEmpPicture(string _empId)
        {            
            // Candidate file names are tried in this order: JPEG, JPG, GIF, TIFF, PNG. The first
            // one that exists is used.
            string jpegImg = _empId + ".JPEG";
            string jpgImg = _empId + ".JPG";
            string gifImg = _empId + ".GIF";
            string tiffImg = _empId + ".TIFF";
            string pngImg = _empId + ".PNG";

            // The imageFromDB setting must exist. Any value other than "0" tries the database
            // first.
            if (System.Configuration.ConfigurationManager.AppSettings["imageFromDB"].ToString() != "0")
            {// Load Image From DataBase
                IBLSaveDB objBL = EssBLFactory.GetsaveDb();
                BindImageDBSchema objpInfo = new BindImageDBSchema();
                objpInfo.ei_semployee = _empId;
                IEnvelope objEnvelope = new Envelope();
                objEnvelope.SetMaster(objpInfo);
                IEnvelope objEnvelope1 = objBL.GetByID(objEnvelope);
                // When the business call returns a DataSet, the picture comes only from the
                // database. Otherwise the file lookup below is used.
                if (objEnvelope1.GetMaster() is DataSet)
                {
                    DataSet ds = (DataSet)objBL.GetByID(objEnvelope).GetMaster();
                    // With no rows, ImageUrl is left unchanged and no fallback image is set.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        byte[] barrImg = (byte[])ds.Tables[0].Rows[0]["ei_bimage"];
                        string imreBase64Data = Convert.ToBase64String(barrImg, 0, barrImg.Length);
                      // The bytes are embedded as a base64 data URI, always labelled as PNG
                      // whatever the stored format.
                      Empimg.ImageUrl = "data:image/png;base64," + imreBase64Data;
                    }
                }
                else
                {
                    if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + jpegImg)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + jpegImg;
                    }
                    else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + jpgImg)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + jpgImg;
                    }
                    else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + gifImg)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + gifImg;
                    }
                    else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + tiffImg)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + tiffImg;
                    }
                    else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + pngImg)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + pngImg;
                    }
                    else
                    {
                        // When no file matches, a default profile image is shown.
                        Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
                    }
                }
            }
            else
            {
                // With the database disabled, the same file lookup order and default apply.
                if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + jpegImg)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + jpegImg;
                }
                else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + jpgImg)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + jpgImg;
                }
                else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + gifImg)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + gifImg;
                }
                else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + tiffImg)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + tiffImg;
                }
                else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + pngImg)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + pngImg;
                }
                else
                {
                    Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
                }
            }
        }
        #endregion "employee image functions"

        #region "Template menu Requests"
        /// <summary>
        /// Called when the menyou has been loaded to a page 
        /// </summary>
        /// <param name="_link"></param>
        private void CreateTemplateMenus(int _link)
        {
            // Fills the master page's numbered menu slots (ChildLink1, ChildLink2, …) with
            // template links. _letterMarker is the 1-based slot number and _splitter the 0-based
            // index sent as ilink. The slot whose index equals _link is highlighted and names the
            // page title.
            int _tmpCount = 0;
            int _letterMarker = 1;
            int _splitter = 0;
            IBLWFTemplate _objTemplate = WFBLFactory.GetWFTemplate();
            // Templates come from GetTemplateWithEligibility. Rows are placed in slots in the
            // order returned.
            DataSet _dsTemplate = (DataSet)_objTemplate.GetTemplateWithEligibility().GetMaster();
            if (_dsTemplate.Tables[0].Rows.Count > 0)
            {
                _tmpCount = _dsTemplate.Tables[0].Rows.Count;

                foreach (DataRow dr1 in _dsTemplate.Tables[0].Rows)
                {

                    // Rows with wfe_id 6 are always shown. Other rows may be hidden by access
                    // rights in the branch below.
                    if (dr1["wfe_id"].ToString() == "6")
                    {
                        // Without a user in Session the method returns, and the remaining rows
                        // fill no slots.
                        if (System.Web.HttpContext.Current.Session["User"] == null)
                            return;

                        // The Session user is a string dictionary whose "Token" entry is appended
                        // to every link as sys.
                        string token = ((System.Collections.Generic.Dictionary<string, string>)(System.Web.HttpContext.Current.Session["User"]))["Token"];
                        // The application root is given a trailing slash so the relative page path
                        // can be appended directly.
                        string link = System.Web.VirtualPathUtility.ToAbsolute("~");
                        if (!link.EndsWith("/"))
                            link += "/";

                        HyperLink hMenu = new HyperLink();
                        hMenu = (HyperLink)Master.FindControl("GroupLink4");
                        hMenu.Attributes.Add("class", "activeLeftMenu");

                        // Slot ids are built from the counter. For example, _letterMarker 3 gives
                        // ChildLink3 and liChildLink3.
                        string _childLinkId = "ChildLink" + _letterMarker;
                        string _liChildLinkId = "liChildLink" + _letterMarker;
                        string _ImgChildLinkId = "imgChildLink" + _letterMarker;

                        HtmlAnchor childLink = ((HtmlAnchor)Master.FindControl(_childLinkId));
                        // When a slot anchor is missing, the counter does not advance, so the
                        // following rows look up the same id.
                        if (childLink != null)
                        {
                            // Names shorter than 12 characters are shown whole. Longer ones keep
                            // 12 characters plus "...". For example, "Annual Leave Request"
                            // becomes " Annual Leave...". Text is HTML-encoded.
                            if (dr1["TMP_NAME"].ToString().Length < 12)
                                childLink.InnerHtml = " " + HttpUtility.HtmlEncode(dr1["TMP_NAME"].ToString());
                            else
                                childLink.InnerHtml = " " + HttpUtility.HtmlEncode(dr1["TMP_NAME"].ToString().Substring(0, 12)) + "...";

                            // Unless Session["check"] is "1", the link is an absolute path to
                            // ImplementTemplate.aspx. Otherwise it is a relative link to
                            // EssReq.aspx. Session["check"] must be set.
                            if (Session["check"].ToString() != "1")
                                childLink.HRef = link + "Ess/ImplementTemplate.aspx?tmp_id=" + dr1["TMP_ID"].ToString() + "&ilink=" + _splitter + "&M=7&S=5&sys=" + token + "";
                            else
                                childLink.HRef = "Ess/EssReq.aspx?tmp_id=" + dr1["TMP_ID"].ToString() + "&ilink=" + _splitter + "&M=7&S=5&sys=" + token + "";

                            // Each wfe_id 6 row overwrites Session["TMP_ID"], so the last such row
                            // placed wins.
                            System.Web.HttpContext.Current.Session["TMP_ID"] = dr1["TMP_ID"].ToString();
                            string isClosed = (Request.QueryString.Get("isClosed") != null) ? Request.QueryString.Get("isClosed").ToString() : "N";
                            //load li
                            HtmlGenericControl eChildLink = (HtmlGenericControl)Master.FindControl(_liChildLinkId);
                            // The list item is looked up by slot id and must exist, or setting
                            // Visible throws.
                            eChildLink.Visible = true;

                            // mark current link

                            if (_link == _letterMarker - 1)
                            {
                                // Marks the current slot and sets the page heading to "New " plus
                                // the full template name.
                                childLink.Attributes.Add("class", "activeLeftList");
                                HtmlGenericControl labelTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                                labelTitle.InnerText = "New " + dr1["TMP_NAME"].ToString();
                            }
                            // The counters advance only after a slot is filled. This branch stops
                            // the whole loop when the shared counter reaches exactly 16.
                            _letterMarker++;
                            _splitter++;
                            if (_letterMarker == 16)
                            {
                                break;
                            }
                        }
                    }
                    else if (dr1["wfe_id"].ToString() != "6")
                    {
                      
                        // This branch builds the same link as the wfe_id 6 branch, but visibility
                        // depends on the access-rights setting.
                        if (System.Web.HttpContext.Current.Session["User"] == null)
                            return;

                        string token = ((System.Collections.Generic.Dictionary<string, string>)(System.Web.HttpContext.Current.Session["User"]))["Token"];
                        string link = System.Web.VirtualPathUtility.ToAbsolute("~");
                        if (!link.EndsWith("/"))
                            link += "/";

                        HyperLink hMenu = new HyperLink();
                        hMenu = (HyperLink)Master.FindControl("GroupLink4");
                        hMenu.Attributes.Add("class", "activeLeftMenu");

                        string _childLinkId = "ChildLink" + _letterMarker;
                        string _liChildLinkId = "liChildLink" + _letterMarker;
                        string _ImgChildLinkId = "imgChildLink" + _letterMarker;

                        HtmlAnchor childLink = ((HtmlAnchor)Master.FindControl(_childLinkId));
                        if (childLink != null)
                        {
                            if (dr1["TMP_NAME"].ToString().Length < 12)
                                childLink.InnerHtml = " " + HttpUtility.HtmlEncode(dr1["TMP_NAME"].ToString());
                            else
                                childLink.InnerHtml = " " + HttpUtility.HtmlEncode(dr1["TMP_NAME"].ToString().Substring(0, 12)) + "...";

                            if (Session["check"].ToString() != "1")
                                childLink.HRef = link + "Ess/ImplementTemplate.aspx?tmp_id=" + dr1["TMP_ID"].ToString() + "&ilink=" + _splitter + "&M=7&S=5&sys=" + token + "";
                            else
                                childLink.HRef = "Ess/EssReq.aspx?tmp_id=" + dr1["TMP_ID"].ToString() + "&ilink=" + _splitter + "&M=7&S=5&sys=" + token + "";

                            string isClosed = (Request.QueryString.Get("isClosed") != null) ? Request.QueryString.Get("isClosed").ToString() : "N";
                            //load li
                            HtmlGenericControl eChildLink = (HtmlGenericControl)Master.FindControl(_liChildLinkId);

                            // access rights 
                            if (System.Configuration.ConfigurationManager.AppSettings["TempAccessRights"] != null)
                            {
                                // When TempAccessRights is "1", the slot is shown only if
                                // CheckTemplateViewRights allows the current user. A missing or
                                // different setting shows it.
                                if (System.Configuration.ConfigurationManager.AppSettings["TempAccessRights"].ToString() == "1")
                                {
                                    eChildLink.Visible = this.CheckTemplateViewRights(dr1["TMP_ID"].ToString());
                                }
                                else
                                {
                                    eChildLink.Visible = true;
                                }
                            }
                            else
                            {
                                eChildLink.Visible = true;
                            }
                            // visible 

                            // mark current link
                            if (_link == _letterMarker - 1)
                            {
                                // Highlighting and heading work as in the first branch.
                                childLink.Attributes.Add("class", "activeLeftList");
                                HtmlGenericControl labelTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                                labelTitle.InnerText = "New " + dr1["TMP_NAME"].ToString();
                            }
                            _letterMarker++;
                            _splitter++;
                            // Here the loop stops when the shared counter reaches 40.
                            if (_letterMarker == 40)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// This function is used to check the templaTE VIEW ACCESS RIGHTS OF THE CURRENT USER
        /// </summary>
        /// <param name="_tmpID"></param>
        /// <returns></returns>
        private bool CheckTemplateViewRights(string _tmpID)
        {
            // The template id is looked up through GetLeaveandLoanTemplatesByTmpID. When that
            // returns no row, the template is visible to everyone (true).
            bool result = false;
            IBLWFTemplate _objTemplate = WFBLFactory.GetWFTemplate();
            DataSet _dsTemplate = (DataSet)_objTemplate.GetLeaveandLoanTemplatesByTmpID(_tmpID).GetMaster();
            if (_dsTemplate.Tables[0].Rows.Count > 0)
            {
                DataSet _dsEmpGRP = (DataSet)_objTemplate.GetEmpGRPIDByTmpID(_dsTemplate.Tables[0].Rows[0]["TMP_ID"].ToString()).GetMaster();
                // When the template has no employee groups, access is denied.
                if (_dsEmpGRP.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drGrp in _dsEmpGRP.Tables[0].Rows)
                    {
                        // Each group's employees are loaded in turn. The loops do not stop early,
                        // so result becomes true once the current employee appears in any group.
                        DataSet _dsEmployee = (DataSet)_objTemplate.GetEmpIDByEmpGRPID(drGrp["EMPGRP_ID"].ToString()).GetMaster();
                        if (_dsEmployee.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr1 in _dsEmployee.Tables[0].Rows)
                            {
                                // Compares the logged-in employee id with each EMP_ID as strings.
                                // For example, a user in the second of two groups gets true.
                                if (CommonMethods.UserContext.EmployeeID == dr1["EMP_ID"].ToString())
                                {

                                    result = true;


                                }
                            }
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Function to populate functioanl team member for the employee
        /// </summary>
        /// <returns></returns>
        private DataSet PopulateFunctionalTeamMember()
        {
            IBLEmployee _objEmp = SetupBLFactory.GetEmployee();
            IEnvelope _objEnvelope = new Envelope();
            // The envelope holds the current employee id, and the same envelope is passed to both
            // employee queries.
            _objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _dset = (DataSet)_objEmp.GetSelectFunctionalToTeam(_objEnvelope).GetMaster();
            // The returned DataSet is the GetEmpFullNameById result for the current employee.
            return (DataSet)_objEmp.GetEmpFullNameById(_objEnvelope).GetMaster();
        }

    }
}
