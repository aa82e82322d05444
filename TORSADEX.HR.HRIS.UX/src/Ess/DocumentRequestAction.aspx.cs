/*
 * Lets an approver act on an employee document request that moves through workflow stages. The
 * first load copies request and stage values from the query string into labels, builds the stage's
 * action list, binds the request's document and, for history views, locks the form. Submitting
 * passes the chosen action through GetStatus to UpdateStatus, which saves the new stage with a
 * detail row. When the stage then passes the workflow's stage count, CheckWorkFlowApproved copies
 * the document into the employee's records and marks the request posted in one transaction. The
 * labels and the view-state action list carry the state between these steps.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Transactions;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class DocumentRequestAction : Page
    {


        /// <summary>
        /// Members are cast to int for the detail row's RequestAction, so their order fixes the
        /// stored codes: Rejected is 4 and Accept is 11. Inserting a member shifts every later
        /// code.
        /// </summary>
        private enum Request_Status
        {
            Drafted, 
            Submitted,
            Hold,
            Approved,
            Rejected,
            Return, 
            InProcess, 
            Published, 
            Closed,
            Created,
            Updated,   
            Accept, 
        }

        /// <summary>
        /// Titles of the actions allowed at the current stage. BindWFAction fills this on first
        /// load, and it is kept in view state so the submit postback can check the chosen action
        /// against it; it reads as null if never set.
        /// </summary>
        public List<string> CurrentStageActions
        {
            get { return (List<string>)ViewState["CurrentStageActions"]; }
            set { ViewState["CurrentStageActions"] = value; }
        }

        /// <summary>
        /// Set by CheckWorkFlowApproved; reading it before then throws, because a missing
        /// view-state entry cannot be unboxed to int.
        /// </summary>
        public int HMaxStageNo
        {
            get { return (int)ViewState["HMaxStageNo"]; }
            set { ViewState["HMaxStageNo"] = value; }
        } 

        static int _pressSubmitBtn = 0;



        #region Load File into Stream
        /// <summary>
        /// Reads the whole file in one Read call sized from the stream length; used to send an
        /// attachment to the browser.
        /// </summary>
        private Byte[] StreamFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] ImageData = new byte[fs.Length];
            fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
            fs.Close();
            return ImageData;
        }
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks rely on the label texts kept in view
            // state.
            if (this.Page.IsPostBack) { return; }

            try
            {
                // When these three keys are present, WFId, CurrStageNo, emp_id, action and Comment
                // must be present too, since ToString on a missing key throws into the catch
                // below.
                if (!string.IsNullOrEmpty(Request.QueryString["TableName"]) && !string.IsNullOrEmpty(Request.QueryString["TMPID"]) && !string.IsNullOrEmpty(Request.QueryString["SeqNo"]))
                {
                    _pressSubmitBtn = 0;
                    lblWF_Id.Text = Request.QueryString["WFId"].ToString();
                    lblTmpTableName.Text = Request.QueryString["TableName"].ToString();
                    lblTmp_Id.Text = Request.QueryString["TMPID"].ToString();
                    lblSeqNo.Text = Request.QueryString["SeqNo"].ToString();
                    lblCurrStage_No.Text = Request.QueryString["CurrStageNo"].ToString();
                    lblEmpId.Text = Request.QueryString["emp_id"].ToString();
                    LblStatus.Text = Request.QueryString["action"].ToString();
                    lblcomment.Text = Request.QueryString["Comment"].ToString();
                }

                // CurrStageNo alone builds the action list, even when the block above was skipped;
                // it must parse as an integer.
                if (!string.IsNullOrEmpty(Request.QueryString["CurrStageNo"]))
                {
                    lblWF_Id.Text = Request.QueryString["WFId"].ToString();
                    lblCurrStage_No.Text = Request.QueryString["CurrStageNo"].ToString();
                    BindWFAction(lblWF_Id.Text, (Convert.ToInt32(lblCurrStage_No.Text)));
                }

                this.OnLoad();
                // lblEmpId is empty unless the first block ran, and an empty id binds no
                // attachment.
                this.BindAllAttachment(lblEmpId.Text);
                
                // HisFlag=1 opens the page read-only, showing one fixed action for the stage, the
                // saved comment and disabled controls.
                if (Request.QueryString["HisFlag"].ToString() == "1")
                {
                    BindWFHistory(Convert.ToInt32(lblCurrStage_No.Text));
                    txtComment.Text = lblcomment.Text;
                    this.DisableControls();
                    lblStatusCheck.Text = LblStatus.Text;
                }

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void rptDocument_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    // The argument holds four comma-separated parts: GUID, display name, MIME type
                    // and extension. The stored file is <GUID><extension> under Docs/EmpDocs, and
                    // the display name only names the download.
                    string[] arr = e.CommandArgument.ToString().Split(',');

                    string DocGUID = arr[0].ToString();
                    string DocFileName = arr[1].ToString();
                    string DocType = arr[2].ToString();
                    string DocExt = arr[3].ToString();

                    if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpDocs/" + DocGUID + DocExt)))
                    {
                        Byte[] ImageData = this.StreamFile(Server.MapPath("~/Docs/EmpDocs/" + DocGUID + DocExt));
                        // The bytes go out as an uncached attachment, and Response.End stops the
                        // page so no HTML follows the file.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = DocType;
                        Response.AddHeader("content-disposition", "attachment;filename=" + DocFileName);
                        Response.BinaryWrite(ImageData);
                        Response.Flush();
                        Response.End();
                    }
                    else { throw new Exception("This file is not exist."); }
                }
            }

            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // GetExceptionMessage may map the raw text to another message; when it returns
                // null the original text is shown.
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #endregion

        #region Button_Event

        protected void btnSubmitRequest_Click(object sender, EventArgs e)
        {
         
            try
            {
                // Index 0 is the Please Select entry, so only a real action gets through.
                if (ddlAction.SelectedIndex > 0)
                {
                    String _action = ddlAction.SelectedItem.Text;
                    GetStatus(_action);
                }
                else
                {
                    throw new Exception("Please select any action");
                }
                
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
            
        }

        #endregion

        #region Custom Method









        /// <summary>
        /// The item text, not its value, picks the branch: only Accept and Reject reach
        /// UpdateStatus, and any other title changes nothing. Errors are shown here rather than
        /// passed up.
        /// </summary>
        private void GetStatus(String action)
        {
            int a = 0;
            String EmpName = String.Empty;
            String LeaveName = String.Empty;
            switch (action)
            {
                case "Accept":
                    try
                    {
                        a = UpdateStatus(Request_Status.Accept, action);
                    }
                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    break;

                case "Reject":
                    try
                    {
                        a = UpdateStatus(Request_Status.Rejected, action);
                    }
                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    break;
            }
        }



        /// <summary>
        /// Shows one fixed entry for the stage the request ended at. Stage 0 is what a reject
        /// leaves, so it shows Rejected, stage 1 shows Created, and any higher stage shows
        /// Accepted.
        /// </summary>
        private void BindWFHistory(int currentstage)
        {
            ddlAction.Items.Clear();
            
            switch (currentstage)
            {
                case 0:
                    ddlAction.Items.Insert(0, new ListItem("Rejected", "0"));
                    ddlAction.SelectedIndex = 0;
                    break;
                case 1:
                    ddlAction.Items.Insert(0, new ListItem("Created", "0"));
                    ddlAction.SelectedIndex = 0;
                    break;
                default:
                    ddlAction.Items.Insert(0, new ListItem("Accepted", "0"));
                    ddlAction.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// The chosen action must appear in CurrentStageActions before any stage is set. Reject
        /// sets stage 0 and status id 4; Accept moves the stage up by one with status id 0, e.g.
        /// stage 2 becomes 3. A result of 1 counts as success and runs the completion check; any
        /// exception returns 0.
        /// </summary>
        private int UpdateStatus(Request_Status Status, String action)
        {

            int a = 0;
            int _cStage ;
            IBLEmployee objIBLEmployee;

            try
            {
                objIBLEmployee = SetupBLFactory.GetEmployee();
                 

            IEnvelope objEnvelope = new Envelope();
            DocRequestSchema objSchema = new DocRequestSchema();

            objSchema.Request_id = Convert.ToInt32(lblTmp_Id.Text);
            objSchema.Request_Post = 0;
            _cStage = Convert.ToInt32(lblCurrStage_No.Text);

            foreach (String _row in CurrentStageActions.ToArray())
            {
                if (_row.Trim() == action.Trim())
                {
                    switch (action.Trim())
                    {
                        case "Reject":
                             objSchema.Request_CurrentStage = 0;
                            // The label is updated at once so that CheckWorkFlowApproved, later in
                            // this call, compares the new stage rather than the old one.
                            lblCurrStage_No.Text = objSchema.Request_CurrentStage.ToString();
                            objSchema.Request_Status_id = 4;
                            break;
                        case "Accept":
                            
                            objSchema.Request_CurrentStage = _cStage + 1;
                            lblCurrStage_No.Text = objSchema.Request_CurrentStage.ToString();
                            objSchema.Request_Status_id = 0;
                            break;

                    }
                }
            }


            objEnvelope.SetMaster(objSchema);
            
            // The detail row records who acted, when, the comment, the enum code of the action and
            // the stage the request moved to.
            DocRequestDetailSchema objReqDet = new DocRequestDetailSchema();
            objReqDet.RequestID = objSchema.Request_id;
            objReqDet.RequestSubmitTo = "DR";
            objReqDet.RequestComments = txtComment.Text;
            objReqDet.RequestActionBy = CommonMethods.UserContext.EmployeeID;
            objReqDet.RequestActionDateTime = DateTime.Now;
            objReqDet.RequestAction = (Int32)Status;
            objReqDet.Detail_currentstage = objSchema.Request_CurrentStage;
            objEnvelope.SetDetail(objReqDet);

            a = objIBLEmployee.UpdateStatusDocReq(objEnvelope);

            if (a == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Status updated Successfully", MessageType.Success);
                    // Locking the form after a saved action keeps it from being sent again from
                    // this page.
                    DisableControls();
                    CheckWorkFlowApproved(lblWF_Id.Text, Convert.ToInt32(lblTmp_Id.Text));
                }

                return a;
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
            return 0;

        }



        private void DisableControls()
        {
            btnSubmitRequest.Enabled = false;
            ddlAction.Enabled = false;
            txtComment.Enabled = false;
            Label2.Visible = false;
            Label4.Visible = false;
        }

      

        /// <summary>
        /// The request is finished only when the new stage exceeds WF_NOOFSTAGES. With 3 stages,
        /// accepting at stage 3 gives 4 and triggers posting, while a reject (stage 0) never does.
        /// Posting also needs CheckRequestUploaded to return true.
        /// </summary>
        private void CheckWorkFlowApproved(String Wf_Id, int Req_id)
        {
            try
            {
                DataSet MaxStageGrid = CommonMethods.GetWorkFlowByID(Wf_Id);
                HMaxStageNo = Convert.ToInt32(MaxStageGrid.Tables[0].Rows[0]["WF_NOOFSTAGES"]);

                if (Convert.ToInt32(lblCurrStage_No.Text) > HMaxStageNo)
                {
                    if (CheckRequestUploaded(Req_id) == true)
                    {
                        // Complete runs only when both the copy and the update return a positive
                        // count; if either returns 0 or throws, the scope is disposed without
                        // Complete and nothing is committed.
                        using (TransactionScope scope = new TransactionScope())
                        {

                            if (PostDocument(Req_id) > 0)
                            {
                                if(UpdateRequest(Req_id) > 0)
                                {
                                    scope.Complete();
                                    lblUpload.Text = "Document Uploaded";
                                }
                            }

                            scope.Dispose();
                        }
                    }
                }
                else { return; }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
     }

        /// <summary>
        /// Sets Request_Post to 1 and status id 3 for the request and returns the business layer's
        /// count; the caller needs it above 0 to commit.
        /// </summary>
        private int UpdateRequest(int Req_id)
        {

            IEnvelope objEnvlope = new Envelope();
            DocRequestSchema objSchema = new DocRequestSchema();
            int _a = 0;
            IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();

            objSchema.Request_id = Req_id;
            objSchema.Request_Post = 1;
            objSchema.Request_Status_id = 3;
            objEnvlope.SetMaster(objSchema);
            
            _a = objBLEmployee.UpdatePostDocReq(objEnvlope);
            return _a;
        }


        /// <summary>
        /// The title uses TmpName when it is given, else whatever lblTmpName already holds.
        /// </summary>
        private void OnLoad()
        {
            if (!string.IsNullOrEmpty(Request.QueryString["TmpName"]))
                lblTmpName.Text = Request.QueryString["TmpName"].ToString();

            contenttitle.InnerText = "Request-" + lblTmpName.Text;
            
            contentcolumnModal.Visible = true;
        }



        /// <summary>
        /// Only the first stage row matching the workflow and stage number is used. Each action
        /// title goes into CurrentStageActions, and each item value joins WAC_ID and
        /// WAC_DESCRIPTION with a comma, e.g. 7,Approved.
        /// </summary>
        private void BindWFAction(String _wfID, Int32 _currStage)
        {
            CurrentStageActions = new List<string>();

            DataSet WFDt = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _currStage);
            if (WFDt != null && WFDt.Tables.Count > 0 && WFDt.Tables[0].Rows.Count > 0)
            {
                String StageId = WFDt.Tables[0].Rows[0]["WSG_ID"].ToString();

                DataSet ActionDt = CommonMethods.GetWorkFlowStageActionByStageID(StageId);
                ActionDt.Tables[0].Columns.Add("ID");
                foreach (DataRow _row in ActionDt.Tables[0].Rows)
                {
                    CurrentStageActions.Add(_row["WAC_TITLE"].ToString());
                    _row["ID"] = _row["WAC_ID"]+ "," + _row["WAC_DESCRIPTION"];
                }
                

                ddlAction.DataSource = ActionDt.Tables[0];
                ddlAction.DataTextField = "WAC_TITLE";
                ddlAction.DataValueField = "ID";
                ddlAction.DataBind();
                ddlAction.Items.Insert(0, new ListItem("Please Select", "0"));

            }

            // At stage 0, Please Select and a fixed Response item with value 5,Responded are
            // inserted at the top.
            if (_currStage == 0)
            {
                ddlAction.Items.Insert(0, new ListItem("Please Select", "0"));
                ddlAction.Items.Insert(1, new ListItem("Response", "5,Responded"));
            }
        }

        /// <summary>
        /// The document id comes from the request number in lblTmp_Id, and the employee's document
        /// with that id is bound to the repeater. A ViewRights column maps DOC_VIEW_RIGHTS codes 0
        /// to 3 to None, Employee, Immediate and Both; other codes leave it empty.
        /// </summary>
        private void BindAllAttachment(string _EmpId)
        {
            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee objBlEmployee = SetupBLFactory.GetEmployee();

                string _DocId = string.Empty;

                _DocId = objBlEmployee.GetSpecificDocIdByReqNo(Convert.ToInt32(lblTmp_Id.Text));
                DataSet ds = (DataSet)objBlEmployee.GetEmpDocByEmpIdAndDocId(_EmpId, _DocId).GetMaster();
                rptDocument.DataSource = ds.Tables[0];
                if (ds != null)
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].Columns.Add("ViewRights");
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                switch (Convert.ToInt16(row["DOC_VIEW_RIGHTS"]))
                                {
                                    case 0:
                                        row["ViewRights"] = "None";
                                        break;
                                    case 1:
                                        row["ViewRights"] = "Employee";
                                        break;
                                    case 2:
                                        row["ViewRights"] = "Immediate";
                                        break;
                                    case 3:
                                        row["ViewRights"] = "Both";
                                        break;
                                }
                            }

                        }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }
        }

        /// <summary>
        /// Copies the first matching document row into an EmployeeDocumentsSchema and inserts it.
        /// It returns the insert count, or 0 when no row is found, and in that case the caller does
        /// not commit.
        /// </summary>
        private int PostDocument(int req_id)
        {

            int _a = 0;
            string _DocID = string.Empty;
            IBLEmployee objBlEmployee = SetupBLFactory.GetEmployee();
            _DocID = objBlEmployee.GetSpecificDocIdByReqNo(req_id);
            DataSet ds = (DataSet)objBlEmployee.GetEmpDocByEmpIdAndDocId(lblEmpId.Text, _DocID).GetMaster();
            if (ds != null)
                if (ds.Tables[0].Rows.Count > 0)
                {
                    EmployeeDocumentsSchema objSchema = new EmployeeDocumentsSchema();
                    objSchema.DocumentsID = ds.Tables[0].Rows[0]["DOC_GUID"].ToString();
                    objSchema.EmployeeID = ds.Tables[0].Rows[0]["EMP_ID"].ToString();
                    objSchema.DocumentsName = ds.Tables[0].Rows[0]["DOC_FILENAME"].ToString();
                    objSchema.DocumentsType = ds.Tables[0].Rows[0]["DOC_TYPE"].ToString();
                    objSchema.DocumentsExt = ds.Tables[0].Rows[0]["DOC_EXT"].ToString();
                    objSchema.DocumentsDescription = ds.Tables[0].Rows[0]["DOC_DESC"].ToString();
                    objSchema.DocViewRights = Convert.ToInt32(ds.Tables[0].Rows[0]["DOC_VIEW_RIGHTS"]);
                    objSchema.DocumentsCategory = ds.Tables[0].Rows[0]["DOC_CATERGORY"].ToString();
                    objSchema.DocumentsSubmitted = ds.Tables[0].Rows[0]["DOC_SUBMITTED"].ToString();
                    objSchema.DocumentsGridCategory = ds.Tables[0].Rows[0]["DOC_GRID_CATEGORY"].ToString();
                    objSchema.DocumentsUploadId = ds.Tables[0].Rows[0]["DOC_UDOC_ID"].ToString();
                    IEnvelope objEnvelope = new Envelope();
                    objEnvelope.SetMaster(objSchema);

                    _a = objBlEmployee.InsertEmpDocumentTemp(objEnvelope);
                }

            return _a;
        }


        /// <summary>
        /// True only when DOC_POST reads "0"; a null value gives an empty string and so returns
        /// false. The request row must exist.
        /// </summary>
        private bool CheckRequestUploaded(int req_id)
        {
            IBLEmployee objBlEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objBlEmployee.GetReqById(req_id).GetMaster();

            if (ds.Tables[0].Rows[0]["DOC_POST"].ToString() == "0")
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
