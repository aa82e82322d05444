/*
 * Loads one job position record into an edit form and fills the combo boxes it picks values from.
 * BindData fetches the record by id through the profile business layer and copies its columns into
 * text boxes, combo boxes, hidden fields, a checkbox and an image. Each lookup method follows the
 * same steps: fetch every record of one setup type, add a computed "Desc" display column, sort by
 * the mode held in _ddlSortOrder, bind, then put a "Please Select" item with value "0" at the top.
 * BindData sets SelectedValue on the combo boxes those methods fill. Removing the image goes
 * through the business layer and then reloads the form from the id kept in lblJDID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;


using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {
        #region Private Methods

        /// <summary>
        /// Does nothing for a null or empty id, and does nothing when the result has no DataSet, no
        /// tables or no rows. Only the first row of the first table is read.
        /// </summary>
        private void BindData(string id)
        {
            // The job description object is used here only through its generic GetByID operation.
            IBLOperations objBLMgr = ProfileBLFactory.GetJobDescription();
            IEnvelope objEnvelope = new Envelope();

            if (!String.IsNullOrEmpty(id))
            {
                // The raw id string travels as the envelope's master object, and the master of the
                // returned envelope is cast to a DataSet.
                objEnvelope.SetMaster(id);
                DataSet _objData1 = (DataSet)objBLMgr.GetByID(objEnvelope).GetMaster();




                if (_objData1 != null)
                    if (_objData1.Tables.Count > 0)
                        if (_objData1.Tables[0].Rows.Count > 0)
                        {
                            // lblJDID keeps the loaded id for later postbacks. lnkRemove_Click
                            // reads it back to know which record's image to remove and which
                            // record to reload.
                            lblJDID.Text = _objData1.Tables[0].Rows[0]["JD_ID"].ToString();

                            // JD_CODE is copied and passed to CheckPrefix only when it holds text.
                            // If it is empty, txtJobCode keeps whatever it already held.
                            if (_objData1.Tables[0].Rows[0]["JD_CODE"] != null && _objData1.Tables[0].Rows[0]["JD_CODE"].ToString() != string.Empty)
                            {
                                txtJobCode.Text = _objData1.Tables[0].Rows[0]["JD_CODE"].ToString();
                                CheckPrefix(txtJobCode.Text);
                            }

                            txtJobDesc.Text = _objData1.Tables[0].Rows[0]["JD_TITLE"].ToString();
                            txt_Hierarchy.Text = _objData1.Tables[0].Rows[0]["JD_HIER_LEVEL"].ToString();
                            // These SelectedValue assignments use the raw id columns, so they line
                            // up with the DataValueField of each bound lookup (DPT_ID, LOC_ID,
                            // SEC_ID).
                            ddlDepartments.SelectedValue = _objData1.Tables[0].Rows[0]["DPT_ID"].ToString();
                            ddlLocation.SelectedValue = _objData1.Tables[0].Rows[0]["LOC_ID"].ToString();
                            ddlSection.SelectedValue = _objData1.Tables[0].Rows[0]["SEC_ID"].ToString();


                            #region "Image Binding"
                            // A DBNull image column gives an empty string from ToString, so a
                            // missing image goes straight to the default picture. The byte[] cast
                            // below only runs when the column holds data.
                            if (!String.IsNullOrEmpty(_objData1.Tables[0].Rows[0]["JD_Image"].ToString()))
                            {


                                byte[] imageBytes = (byte[])_objData1.Tables[0].Rows[0]["JD_Image"];

                                // A zero-length byte array also falls back to the default picture.
                                if (imageBytes != null && imageBytes.Length > 0)
                                {
                                    // The bytes are inlined as a data URI, so the browser needs no
                                    // separate request to show the stored image.
                                    string base64String = Convert.ToBase64String(imageBytes, 0, imageBytes.Length);

                                    JDimg.ImageUrl = "data:image/png;base64," + base64String;
                                }
                                else
                                {
                                    JDimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
                                }
                            }
                            else
                            {
                                JDimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
                            }
                             #endregion



                            // FNA_ID, JBT_ID and EMPG_ID match the DataValueField of the
                            // functional area, job title and grade lookups.
                            ddlFunctionalArea.SelectedValue = _objData1.Tables[0].Rows[0]["FNA_ID"].ToString();
                            ddlJobTitle.SelectedValue = _objData1.Tables[0].Rows[0]["JBT_ID"].ToString();
                            ddlEmployeeGrade.SelectedValue = _objData1.Tables[0].Rows[0]["EMPG_ID"].ToString();
                            txtRemarks.Text = _objData1.Tables[0].Rows[0]["JD_REMARKS"].ToString();
                            // These two lists are bound with JD_ID values by GetJobDescription, so
                            // the stored ids have to be job description ids for an item to be
                            // selected.
                            ddlAdministrative.SelectedValue = _objData1.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                            ddlFunctional.SelectedValue = _objData1.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                            // Convert.ToBoolean on a DBNull status throws InvalidCastException, so
                            // this line expects JD_Status to hold a value.
                            chkActive.Checked = Convert.ToBoolean(_objData1.Tables[0].Rows[0]["JD_Status"]);

                            // Age, gender and marital status are restored the same way. Gender and
                            // marital status match GEN_ID and MAT_ID from their lookups.
                            ddlMinAge.SelectedValue = _objData1.Tables[0].Rows[0]["JD_MINAGE"].ToString();
                            ddlMaxAge.SelectedValue = _objData1.Tables[0].Rows[0]["JD_MAXAGE"].ToString();
                            ddlGender.SelectedValue = _objData1.Tables[0].Rows[0]["JD_GENDER"].ToString();
                            ddlMaritalStatus.SelectedValue = _objData1.Tables[0].Rows[0]["JD_MARITALSTATUS"].ToString();

                            // The hidden tag picks how the designation is held. With "0" it goes
                            // into the hidden id field, and GetDesignationCode also fills the
                            // hidden code. Any other value selects it in ddlDesignation instead.
                            if (hDesignationTag.Value == "0")
                            {
                                hDsg_id.Value = _objData1.Tables[0].Rows[0]["DSG_ID"].ToString();
                                if (!string.IsNullOrEmpty(hDsg_id.Value))
                                    GetDesignationCode(hDsg_id.Value);
                            }
                            else
                            {
                                // An empty DSG_ID leaves ddlDesignation at whatever it already
                                // showed.
                                if (!string.IsNullOrEmpty(_objData1.Tables[0].Rows[0]["DSG_ID"].ToString()))
                                    ddlDesignation.SelectedValue = _objData1.Tables[0].Rows[0]["DSG_ID"].ToString();
                            }

                   



                            // The page header lives on the master page. If the master has no
                            // "contenttitle" element, the cast yields null and the InnerText
                            // assignment below throws.
                            HtmlGenericControl h = (HtmlGenericControl)Master.FindControl("contenttitle");
                            // Whenever a Copyto query parameter is present, the loaded record is
                            // shown under the "New Job Position" heading. Without it, the record
                            // is shown for editing.
                            if (Request.QueryString["Copyto"] != null)
                            {                   
                                h.InnerText = "New Job Position";
                                lblHeading.Text = "New Job Position";                             
                            }
                            else
                            {                          
                                h.InnerText = "Edit Job Position";
                                lblHeading.Text = "Edit Job Position";
                                
                            }
                            // After any record is loaded, the job code is locked and the tabs are
                            // enabled.
                            txtJobCode.Enabled = false;
                            EnableDisableTabs(true);
                        }
            }
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// Removes the stored image of the record whose id is in lblJDID. The form is reloaded only
        /// when the business layer returns 1. Any other result leaves the page as it was, with no
        /// message.
        /// </summary>
        protected void lnkRemove_Click(object sender, EventArgs e)
        {
            IBLJobDescription _objBLMgr = ProfileBLFactory.GetJobDescription();
            JobDescriptionSchema _myPrimarySchema = new JobDescriptionSchema();
            IEnvelope _objEnvelope = new Envelope();
            int _ret = 0;

            // The id comes from the label filled by BindData. If no record was loaded, an empty id
            // is sent.
            _myPrimarySchema.JobDescriptionID = lblJDID.Text;
            _objEnvelope.SetMaster(_myPrimarySchema);
            _ret = _objBLMgr.RemoveJDImage(_objEnvelope);

            if (_ret == 1)
            {
                // Reloading reads the record again, so the image control falls back to the default
                // picture once the image column is empty.
                BindData(lblJDID.Text);
            }
        }




        #endregion

        /// <summary>
        /// Looks up a designation by id and copies its DSG_CODE into the hidden code field. When no
        /// row comes back, hDsg_Code keeps its earlier value. Tables[0] is read without checking
        /// that a table exists.
        /// </summary>
        private void GetDesignationCode(string _dsgId)
        {
            IBLOperations _objBLMgr = SetupBLFactory.GetDesignation();
            IEnvelope _objEnvelope = new Envelope();

            _objEnvelope.SetMaster(_dsgId);
            DataSet _objTempDataSet = (DataSet)_objBLMgr.GetByID(_objEnvelope).GetMaster();
            if (_objTempDataSet.Tables[0].Rows.Count > 0)
                hDsg_Code.Value = _objTempDataSet.Tables[0].Rows[0]["DSG_CODE"].ToString();
        }

        /// <summary>
        /// Prepares the page frame. It sets the default "New Job Position" header, shows the
        /// content column, draws the menus for the screen id and clears the message label.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl h = (HtmlGenericControl)Master.FindControl("contenttitle");
            h.InnerText = "New Job Position";

            HtmlGenericControl ml = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ml.Visible = true;

            // The S query parameter is the screen id, and 0 is used when it is missing or empty. A
            // value that is present but not numeric makes int.Parse throw FormatException.
            int _screenID = (string.IsNullOrEmpty(Request.QueryString["S"]) ? 0 : int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowMenus(Master, 0, _screenID, 1);
            UXUtilities.ShowGroups(Master, 0);
            // Passing an empty message clears any earlier text from the label.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Fills ddlGender. The sort mode picks both the label layout and the sort key. For
        /// example, code "F1" with title "Female" shows as "(F1) Female" for modes "1" and "2", and
        /// as "Female (F1)" for modes "3" and "4".
        /// </summary>
        private void GetGender()
        {
            IBLGender objBlAssignment = SetupBLFactory.GetGender();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAllGenders().GetMaster();
            if (objDataSet.Tables[0].Rows.Count != 0)
            {
                // The Desc column is an expression column, so the DataTable computes it for every
                // row from the code and title columns. Any mode other than "1" to "4" adds no Desc
                // column.
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
                else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");

                DataView dataView = new DataView();
                dataView.Table = objDataSet.Tables[0];

                // Modes "1" and "4" sort by code, and modes "2" and "3" sort by title, so the sort
                // key does not always match the part shown first. Any other mode leaves the view
                // in the order the rows arrived.
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                    dataView.Sort = "GEN_CODE";
                else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                    dataView.Sort = "GEN_TITLE";

                ddlGender.DataSource = dataView;
                ddlGender.DataTextField = "Desc";
                ddlGender.DataValueField = "GEN_ID";
                ddlGender.DataBind();
            }
            // The placeholder is inserted after DataBind, so it stays at index 0 with value "0".
            // It is added even when there are no rows, which leaves it as the only item.
            ddlGender.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills ddlMaritalStatus using the same label and sort rules as the gender list, built
        /// from MAT_CODE and MAT_TITLE, with MAT_ID as the value.
        /// </summary>
        private void GetMaritalStatus()
        {
            IBLMaritalStatus objBlAssignment = SetupBLFactory.GetMaritalStatus();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAllMaritalStatus().GetMaster();
            if (objDataSet.Tables[0].Rows.Count != 0)
            {
                // Same mode mapping as the gender list. With code "S" and title "Single", mode "1"
                // shows "(S) Single" and mode "3" shows "Single (S)".
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
                else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");

                DataView dataView = new DataView();
                dataView.Table = objDataSet.Tables[0];

                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                    dataView.Sort = "MAT_CODE";
                else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                    dataView.Sort = "MAT_TITLE";

                ddlMaritalStatus.DataSource = dataView;
                ddlMaritalStatus.DataTextField = "Desc";
                ddlMaritalStatus.DataValueField = "MAT_ID";
                ddlMaritalStatus.DataBind();


            }
            // Placed on top after binding, and added even when nothing was bound.
            ddlMaritalStatus.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills ddlDepartments with every department record, since RecordStatus.All is used, using
        /// DPT_ID as the value. The labels follow the same code/title layout chosen by the sort
        /// mode.
        /// </summary>
        private void GetDepartments()
        {
            IBLOperations objBlAssignment = SetupBLFactory.GetDepartment();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAll(RecordStatus.All).GetMaster();

            if (objDataSet.Tables[0].Rows.Count != 0)
            {
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
                else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

                DataView dataView = new DataView();
                dataView.Table = objDataSet.Tables[0];

                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                    dataView.Sort = "DPT_CODE";
                else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                    dataView.Sort = "DPT_TITLE";

                ddlDepartments.DataSource = dataView;
                ddlDepartments.DataTextField = "Desc";
                ddlDepartments.DataValueField = "DPT_ID";
                ddlDepartments.DataBind();
            }
            // Value "0" marks the placeholder, so a department id of "0" read by BindData would
            // select "Please Select".
            ddlDepartments.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills ddlLocation. Unlike most of the lookups, it has no row-count guard, so it adds the
        /// Desc column and binds even when there are no locations.
        /// </summary>
        private void GetLocations()
        {
            IBLOperations objBlAssignment = SetupBLFactory.GetLocation();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAll(RecordStatus.All).GetMaster();


            // Tables[0] is used without checking that a table exists.
            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

            DataView dataView = new DataView();
            dataView.Table = objDataSet.Tables[0];

            // Modes "1"/"4" sort by LOC_CODE and modes "2"/"3" by LOC_TITLE, the same pairing as
            // the other lookups.
            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                dataView.Sort = "LOC_CODE";
            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                dataView.Sort = "LOC_TITLE";
            ddlLocation.DataSource = dataView;
            ddlLocation.DataTextField = "Desc";
            ddlLocation.DataValueField = "LOC_ID";
            ddlLocation.DataBind();

            // Inserted after binding, so the placeholder comes before the sorted locations.
            ddlLocation.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Fills ddlSection the same way as locations, also without a row-count guard, using SEC_ID
        /// as the value.
        /// </summary>
        private void GetSections()
        {
            IBLOperations objBlAssignment = SetupBLFactory.GetSection();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAll(RecordStatus.All).GetMaster();

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+SEC_CODE +')'+ ' ' + SEC_TITLE");
            else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' +'('+ SEC_CODE+')'");

            DataView dataView = new DataView();
            dataView.Table = objDataSet.Tables[0];

            if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                dataView.Sort = "SEC_CODE";
            else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                dataView.Sort = "SEC_TITLE";
            ddlSection.DataSource = dataView;
            ddlSection.DataTextField = "Desc";
            ddlSection.DataValueField = "SEC_ID";
            ddlSection.DataBind();
            // With no sections returned, the list holds only this placeholder.
            ddlSection.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

        }


        private void GetProjects()
        {
        }

        /// <summary>
        /// Fills ddlFunctionalArea from every functional area record, with FNA_ID as the value.
        /// BindData matches it against the FNA_ID column.
        /// </summary>
        private void GetFunctionalAreas()
        {
            IBLOperations objBlAssignment = SetupBLFactory.GetFunctionalArea();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAll(RecordStatus.All).GetMaster();
            if (objDataSet.Tables[0].Rows.Count != 0)
            {
                // For example, code "FIN" with title "Finance" becomes "(FIN) Finance" in modes
                // "1"/"2" and "Finance (FIN)" in modes "3"/"4".
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+FNA_CODE+')' + ' ' + FNA_TITLE");
                else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "FNA_TITLE + ' ' + '('+FNA_CODE+')'");

                DataView dataView = new DataView();
                dataView.Table = objDataSet.Tables[0];

                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                    dataView.Sort = "FNA_CODE";
                else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                    dataView.Sort = "FNA_TITLE";


                ddlFunctionalArea.DataSource = dataView;
                ddlFunctionalArea.DataTextField = "Desc";
                ddlFunctionalArea.DataValueField = "FNA_ID";
                ddlFunctionalArea.DataBind();
            }
            // Added outside the guard, so an empty result still gives a one-item list.
            ddlFunctionalArea.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills ddlJobTitle with every job title record, with JBT_ID as the value. The labels and
        /// sort order follow the shared mode rules.
        /// </summary>
        private void GetJobTitle()
        {
            IBLOperations objBlAssignment = SetupBLFactory.GetJobTitle();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAll(RecordStatus.All).GetMaster();
            if (objDataSet.Tables[0].Rows.Count != 0)
            {
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE");
                else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'");

                DataView dataView = new DataView();
                dataView.Table = objDataSet.Tables[0];

                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                    dataView.Sort = "JBT_CODE";
                else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                    dataView.Sort = "JBT_TITLE";

                ddlJobTitle.DataSource = dataView;
                ddlJobTitle.DataTextField = "Desc";
                ddlJobTitle.DataValueField = "JBT_ID";
                ddlJobTitle.DataBind();
            }
            // The placeholder goes in after DataBind, so it is not lost to rebinding.
            ddlJobTitle.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills ddlEmployeeGrade with every grade record, with EMPG_ID as the value. BindData
        /// selects from the EMPG_ID column.
        /// </summary>
        private void GetGrade()
        {
            IBLOperations objBlAssignment = SetupBLFactory.GetEmployeeGrade();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAll(RecordStatus.All).GetMaster();

            if (objDataSet.Tables[0].Rows.Count != 0)
            {
                // The expression concatenates the code in brackets and the title with a single
                // space, in the order the mode picks.
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
                else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");

                DataView dataView = new DataView();
                dataView.Table = objDataSet.Tables[0];

                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                    dataView.Sort = "EMPG_CODE";
                else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                    dataView.Sort = "EMPG_TITLE";

                ddlEmployeeGrade.DataSource = dataView;
                ddlEmployeeGrade.DataTextField = "Desc";
                ddlEmployeeGrade.DataValueField = "EMPG_ID";
                ddlEmployeeGrade.DataBind();
            }
            ddlEmployeeGrade.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills both the functional and the administrative combo boxes from the full job
        /// description list, with JD_ID as the value. This means every job description, including
        /// any currently being edited, appears in both lists.
        /// </summary>
        private void GetJobDescription()
        {
            IBLOperations objBlAssignment = ProfileBLFactory.GetJobDescription();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAll(RecordStatus.All).GetMaster();

            if (objDataSet.Tables[0].Rows.Count != 0)
            {
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), " '('+ JD_CODE + ')' +' ' + JD_TITLE");
                else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "JD_TITLE + ' ' + '(' + JD_CODE+')'");

                DataView dataView = new DataView();
                dataView.Table = objDataSet.Tables[0];

                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                    dataView.Sort = "JD_CODE";
                else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                    dataView.Sort = "JD_TITLE";

                // One sorted view is bound to both lists, so they show the same items in the same
                // order.
                ddlFunctional.DataSource = dataView;
                ddlFunctional.DataTextField = "Desc";
                ddlFunctional.DataValueField = "JD_ID";
                ddlFunctional.DataBind();

                ddlAdministrative.DataSource = dataView;
                ddlAdministrative.DataTextField = "Desc";
                ddlAdministrative.DataValueField = "JD_ID";
                ddlAdministrative.DataBind();
            }
            // Each list gets its own placeholder after binding. The two inserts are independent,
            // so their order does not matter.
            ddlAdministrative.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            ddlFunctional.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills ddlDesignation, with DSG_ID as the value. BindData selects from this list only
        /// when hDesignationTag is not "0". Otherwise the designation goes through the hidden
        /// fields and GetDesignationCode.
        /// </summary>
        private void GetDesignation()
        {
            IBLOperations objBlAssignment = SetupBLFactory.GetDesignation();
            IEnvelope objEnvelope = new Envelope();
            DataSet objDataSet = (DataSet)objBlAssignment.GetAll(RecordStatus.All).GetMaster();
            if (objDataSet.Tables[0].Rows.Count != 0)
            {
                // For example, code "MGR" with title "Manager" shows as "(MGR) Manager" for modes
                // "1"/"2" and "Manager (MGR)" for modes "3"/"4".
                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "2"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
                else if ((_ddlSortOrder == "3") || (_ddlSortOrder == "4"))
                    objDataSet.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");

                DataView dataView = new DataView();
                dataView.Table = objDataSet.Tables[0];

                if ((_ddlSortOrder == "1") || (_ddlSortOrder == "4"))
                    dataView.Sort = "DSG_CODE";
                else if ((_ddlSortOrder == "2") || (_ddlSortOrder == "3"))
                    dataView.Sort = "DSG_TITLE";

                ddlDesignation.DataSource = dataView;
                ddlDesignation.DataTextField = "Desc";
                ddlDesignation.DataValueField = "DSG_ID";
                ddlDesignation.DataBind();
            }
            // Inserted after DataBind so the "0" placeholder heads the list whether or not any
            // designations were returned.
            ddlDesignation.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

    }
}
