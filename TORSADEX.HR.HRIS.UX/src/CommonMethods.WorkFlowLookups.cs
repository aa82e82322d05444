/*
 * Static helpers on the partial CommonMethods class fill ASP.NET list controls and return DataSets
 * for workflow, setup and training lookups. Each method gets a business-logic object from
 * SetupBLFactory, WFBLFactory or TndBLFactory, makes one or two queries, and casts the GetMaster()
 * result to DataSet; the binders read only the first table. FilterWFActions combines two queries:
 * it loads every workflow action, reads the workflow's WFE_ID, and appends only the action titles
 * allowed for that entity number. GetWFNoOfStages builds a numbered stage drop-down, and
 * RemoveAddedSequence can then strip numbers listed in a DataSet column. No state is kept between
 * calls, and each call queries the business layer again.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;

using TORSADEX.HR.HRIS;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CommonMethods
    {
        #region GetAll DropDowns

        /// <summary>
        /// Binds every employee returned by GetAllEmployeeFullNameForWorkFlow into the list box,
        /// showing EMP_FULLNAME and posting back EMP_ID. Only Tables[0] is read, so the call throws
        /// if the returned DataSet has no tables. DataBind rebuilds the list's items from the
        /// table.
        /// </summary>
        public static void GetAllEmployees(ListBox lbEmployees)
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            DataSet ds = (DataSet)bl.GetAllEmployeeFullNameForWorkFlow().GetMaster();
            lbEmployees.DataSource = ds.Tables[0];
            lbEmployees.DataTextField = "EMP_FULLNAME";
            lbEmployees.DataValueField = "EMP_ID";
            lbEmployees.DataBind();
        }

        /// <summary>
        /// Binds the designation list from the first table. It shows DSG_TITLE and posts back
        /// DSG_ID. RecordStatus.All is passed, so the list is not narrowed by record status here.
        /// </summary>
        public static void GetDesignation(ListBox lbDesignation)
        {
            IBLOperations bl = SetupBLFactory.GetDesignation();
            IEnvelope _env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            lbDesignation.DataSource = ds.Tables[0];
            lbDesignation.DataTextField = "DSG_TITLE";
            lbDesignation.DataValueField = "DSG_ID";
            lbDesignation.DataBind();
        }

        /// <summary>
        /// Despite its name, this binds workflow actions rather than stages: it takes the actions
        /// business object, asks for every record status, and shows WAC_TITLE with WAC_ID as the
        /// value. This is the same action table that FilterWFActions filters by entity.
        /// </summary>
        public static void GetWFStages(ListBox lbWFActions)
        {
            IBLOperations bl = WFBLFactory.GetWFActions();
            IEnvelope _env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            lbWFActions.DataSource = ds.Tables[0];
            lbWFActions.DataTextField = "WAC_TITLE";
            lbWFActions.DataValueField = "WAC_ID";
            lbWFActions.DataBind();
        }

        #endregion GetAll DropDowns

        /// <summary>
        /// Appends to the list box the workflow actions allowed for one workflow's entity type. It
        /// loads the full action table once. It looks up the workflow by id to read WFE_ID, then
        /// walks the action rows in table order and adds each row whose WAC_TITLE is in that
        /// entity's allowed set, with the title as text and WAC_ID as value. Existing items are not
        /// cleared, so a second call on the same list adds duplicates. For example, if WFE_ID is 8
        /// and the action rows are Submit, Accept, Reject, only Accept and Reject are added, in
        /// that order.
        /// </summary>
        public static void FilterWFActions(string _wfId, ListBox lbWFActions )
        {
            int wfEntityId = 0;
            IBLOperations BL_WFActions = WFBLFactory.GetWFActions();
            // The whole action table, with any record status, is fetched once and reused by
            // whichever entity branch runs below.
            DataSet ds_WFActions = (DataSet)BL_WFActions.GetAll(RecordStatus.All).GetMaster();

            IBLOperations bl = WFBLFactory.GetWF();
            IEnvelope _env = new Envelope();
            // The workflow id travels to GetByID inside a WFSchema set as the envelope's master.
            // GetWorkFlowByID builds the same request.
            WFSchema _wfSchema = new WFSchema();
            _wfSchema.WorkFlowID = _wfId;
            _env.SetMaster(_wfSchema);
            DataSet ds = (DataSet)bl.GetByID(_env).GetMaster();

            // Only the first row is read. If the workflow is not found, Rows[0] throws. If WFE_ID
            // is DBNull, Convert.ToInt32 throws InvalidCastException. An entity number matched by
            // no branch below (for example 0, 2 or 12) leaves the list unchanged.
            wfEntityId = Convert.ToInt32(ds.Tables[0].Rows[0]["WFE_ID"]);

            // Entity 1 allows Submit, Approve, Return, Reject, Hold, Close and Publish. Titles are
            // matched by exact, case-sensitive string comparison, so a row titled "approve" would
            // be skipped.
            if (wfEntityId == 1)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Submit":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Approve":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;
                        case "Return":
                            ListItem li_Return = new ListItem();
                            li_Return.Text = row["WAC_TITLE"].ToString();
                            li_Return.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Return);
                            break;
                        case "Reject":
                            ListItem li_Reject = new ListItem();
                            li_Reject.Text = row["WAC_TITLE"].ToString();
                            li_Reject.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Reject);
                            break;
                        case "Hold":
                            ListItem li_Hold = new ListItem();
                            li_Hold.Text = row["WAC_TITLE"].ToString();
                            li_Hold.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Hold);
                            break;
                        case "Close":
                            ListItem li_Close = new ListItem();
                            li_Close.Text = row["WAC_TITLE"].ToString();
                            li_Close.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Close);
                            break;
                        case "Publish":
                            ListItem li_Publish = new ListItem();
                            li_Publish.Text = row["WAC_TITLE"].ToString();
                            li_Publish.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Publish);
                            break;
                        default:
                            break;
                    }

                }
            }

            // Entity 3 allows Accept, Approve, Inquiry, Reject, Hold, Close, Response and
            // Recommend. The local variable names do not follow the titles; li_Submit carries the
            // Accept row and li_Return the Inquiry row.
            if (wfEntityId == 3)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Accept":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Approve":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;                      
                        case "Inquiry":
                            ListItem li_Return = new ListItem();
                            li_Return.Text = row["WAC_TITLE"].ToString();
                            li_Return.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Return);
                            break;
                        case "Reject":
                            ListItem li_Reject = new ListItem();
                            li_Reject.Text = row["WAC_TITLE"].ToString();
                            li_Reject.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Reject);
                            break;
                        case "Hold":
                            ListItem li_Hold = new ListItem();
                            li_Hold.Text = row["WAC_TITLE"].ToString();
                            li_Hold.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Hold);
                            break;
                        case "Close":
                            ListItem li_Close = new ListItem();
                            li_Close.Text = row["WAC_TITLE"].ToString();
                            li_Close.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Close);
                            break;
                        case "Response":
                            ListItem li_Response = new ListItem();
                            li_Response.Text = row["WAC_TITLE"].ToString();
                            li_Response.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Response);
                            break;
                        case "Recommend":
                            ListItem li_Recommend = new ListItem();
                            li_Recommend.Text = row["WAC_TITLE"].ToString();
                            li_Recommend.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Recommend);
                            break;
                        default:
                            break;
                    }
                }
            }
            // Entity 4 allows the same eight titles as entity 3: Accept, Approve, Inquiry, Reject,
            // Hold, Close, Response and Recommend.
            if (wfEntityId == 4)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Accept":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Approve":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;
                        case "Inquiry":
                            ListItem li_Return = new ListItem();
                            li_Return.Text = row["WAC_TITLE"].ToString();
                            li_Return.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Return);
                            break;
                        case "Reject":
                            ListItem li_Reject = new ListItem();
                            li_Reject.Text = row["WAC_TITLE"].ToString();
                            li_Reject.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Reject);
                            break;
                        case "Hold":
                            ListItem li_Hold = new ListItem();
                            li_Hold.Text = row["WAC_TITLE"].ToString();
                            li_Hold.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Hold);
                            break;
                        case "Close":
                            ListItem li_Close = new ListItem();
                            li_Close.Text = row["WAC_TITLE"].ToString();
                            li_Close.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Close);
                            break;
                        case "Response":
                            ListItem li_Response = new ListItem();
                            li_Response.Text = row["WAC_TITLE"].ToString();
                            li_Response.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Response);
                            break;
                        case "Recommend":
                            ListItem li_Recommend = new ListItem();
                            li_Recommend.Text = row["WAC_TITLE"].ToString();
                            li_Recommend.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Recommend);
                            break;
                        default:
                            break;
                    }
                }
            }
            // Entities 5 and 6 share one set. It is the entity 3 set with Post in place of Accept:
            // Post, Approve, Inquiry, Reject, Hold, Close, Response and Recommend.
            if (wfEntityId == 5 || wfEntityId == 6)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Post":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Approve":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;
                        case "Inquiry":
                            ListItem li_Return = new ListItem();
                            li_Return.Text = row["WAC_TITLE"].ToString();
                            li_Return.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Return);
                            break;
                        case "Reject":
                            ListItem li_Reject = new ListItem();
                            li_Reject.Text = row["WAC_TITLE"].ToString();
                            li_Reject.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Reject);
                            break;
                        case "Hold":
                            ListItem li_Hold = new ListItem();
                            li_Hold.Text = row["WAC_TITLE"].ToString();
                            li_Hold.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Hold);
                            break;
                        case "Close":
                            ListItem li_Close = new ListItem();
                            li_Close.Text = row["WAC_TITLE"].ToString();
                            li_Close.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Close);
                            break;
                        case "Response":
                            ListItem li_Response = new ListItem();
                            li_Response.Text = row["WAC_TITLE"].ToString();
                            li_Response.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Response);
                            break;
                        case "Recommend":
                            ListItem li_Recommend = new ListItem();
                            li_Recommend.Text = row["WAC_TITLE"].ToString();
                            li_Recommend.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Recommend);
                            break;
                        default:
                            break;
                    }
                }
            }
            // Entity 7 allows Submit, Approve, Return, Reject and Hold. This is the entity 1 set
            // without Close and Publish.
            if (wfEntityId == 7)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Submit":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Approve":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;
                        case "Return":
                            ListItem li_Return = new ListItem();
                            li_Return.Text = row["WAC_TITLE"].ToString();
                            li_Return.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Return);
                            break;
                        case "Reject":
                            ListItem li_Reject = new ListItem();
                            li_Reject.Text = row["WAC_TITLE"].ToString();
                            li_Reject.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Reject);
                            break;
                        case "Hold":
                            ListItem li_Hold = new ListItem();
                            li_Hold.Text = row["WAC_TITLE"].ToString();
                            li_Hold.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Hold);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Entity 8 allows only Accept and Reject. The Reject row goes into a variable named
            // li_Approve, but its text and value come from the Reject row.
            if (wfEntityId == 8)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Accept":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Reject":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Entity 9 allows the same eight titles as entities 3 and 4.
            if (wfEntityId == 9)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Accept":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Approve":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;
                        case "Inquiry":
                            ListItem li_Return = new ListItem();
                            li_Return.Text = row["WAC_TITLE"].ToString();
                            li_Return.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Return);
                            break;
                        case "Reject":
                            ListItem li_Reject = new ListItem();
                            li_Reject.Text = row["WAC_TITLE"].ToString();
                            li_Reject.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Reject);
                            break;
                        case "Hold":
                            ListItem li_Hold = new ListItem();
                            li_Hold.Text = row["WAC_TITLE"].ToString();
                            li_Hold.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Hold);
                            break;
                        case "Close":
                            ListItem li_Close = new ListItem();
                            li_Close.Text = row["WAC_TITLE"].ToString();
                            li_Close.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Close);
                            break;
                        case "Response":
                            ListItem li_Response = new ListItem();
                            li_Response.Text = row["WAC_TITLE"].ToString();
                            li_Response.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Response);
                            break;
                        case "Recommend":
                            ListItem li_Recommend = new ListItem();
                            li_Recommend.Text = row["WAC_TITLE"].ToString();
                            li_Recommend.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Recommend);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Entity 10 allows Accept, Approve, Inquiry, Reject, Hold, Close and Recommend. Unlike
            // entity 9, Response is left out.
            if (wfEntityId == 10)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Accept":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Approve":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;
                        case "Inquiry":
                            ListItem li_Return = new ListItem();
                            li_Return.Text = row["WAC_TITLE"].ToString();
                            li_Return.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Return);
                            break;
                        case "Reject":
                            ListItem li_Reject = new ListItem();
                            li_Reject.Text = row["WAC_TITLE"].ToString();
                            li_Reject.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Reject);
                            break;
                        case "Hold":
                            ListItem li_Hold = new ListItem();
                            li_Hold.Text = row["WAC_TITLE"].ToString();
                            li_Hold.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Hold);
                            break;
                        case "Close":
                            ListItem li_Close = new ListItem();
                            li_Close.Text = row["WAC_TITLE"].ToString();
                            li_Close.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Close);
                            break;
                        case "Recommend":
                            ListItem li_Recommend = new ListItem();
                            li_Recommend.Text = row["WAC_TITLE"].ToString();
                            li_Recommend.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Recommend);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Entity 11 allows the same seven titles as entity 10, again without Response. The
            // checks are separate ifs rather than else-ifs, but WFE_ID holds one value, so at most
            // one branch adds items.
            if (wfEntityId == 11)
            {
                foreach (DataRow row in ds_WFActions.Tables[0].Rows)
                {
                    switch (row["WAC_TITLE"].ToString())
                    {
                        case "Accept":
                            ListItem li_Submit = new ListItem();
                            li_Submit.Text = row["WAC_TITLE"].ToString();
                            li_Submit.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Submit);
                            break;
                        case "Approve":
                            ListItem li_Approve = new ListItem();
                            li_Approve.Text = row["WAC_TITLE"].ToString();
                            li_Approve.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Approve);
                            break;
                        case "Inquiry":
                            ListItem li_Return = new ListItem();
                            li_Return.Text = row["WAC_TITLE"].ToString();
                            li_Return.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Return);
                            break;
                        case "Reject":
                            ListItem li_Reject = new ListItem();
                            li_Reject.Text = row["WAC_TITLE"].ToString();
                            li_Reject.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Reject);
                            break;
                        case "Hold":
                            ListItem li_Hold = new ListItem();
                            li_Hold.Text = row["WAC_TITLE"].ToString();
                            li_Hold.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Hold);
                            break;
                        case "Close":
                            ListItem li_Close = new ListItem();
                            li_Close.Text = row["WAC_TITLE"].ToString();
                            li_Close.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Close);
                            break;
                        case "Recommend":
                            ListItem li_Recommend = new ListItem();
                            li_Recommend.Text = row["WAC_TITLE"].ToString();
                            li_Recommend.Value = row["WAC_ID"].ToString();

                            lbWFActions.Items.Add(li_Recommend);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the numbers 1 to _maxStages, each with equal text and value, and then puts a
        /// "Select Stage" prompt with value "0" at the top. For example, _maxStages = 3 gives
        /// "Select Stage"/0, 1, 2, 3. A value of zero or less skips the loop and adds only the
        /// prompt. Existing items are kept, so call it on an empty list to avoid repeats.
        /// </summary>
        public static void GetWFNoOfStages(DropDownList ddlSequenceNo, int _maxStages)
        {
            for ( int i = 1; i <= _maxStages ; i ++ ) 
                     ddlSequenceNo.Items.Add(new ListItem(i.ToString() , i.ToString()));
            ListItem li = new ListItem();
            li.Text = "Select Stage";
            li.Value = "0";
            // The prompt is inserted after the loop at index 0, so it stays first even when the
            // list already held items.
            ddlSequenceNo.Items.Insert(0, li);  
        }

        /// <summary>
        /// Removes from the drop-down each item that matches the string form of _columnName in
        /// every row of the first table. ListItemCollection.Remove(string) matches an item whose
        /// text and value both equal that string, which holds for the items GetWFNoOfStages
        /// creates. Strings with no match are ignored. For example, rows holding 2 turn "Select
        /// Stage", 1, 2, 3 into "Select Stage", 1, 3. A row holding 0 does not remove the prompt,
        /// because the prompt's text differs from its value.
        /// </summary>
        public static void RemoveAddedSequence(DropDownList ddl, DataSet _ds , string _columnName )
        {
            foreach (DataRow dr in _ds.Tables[0].Rows)
            {
                ddl.Items.Remove(dr[_columnName].ToString());
            }
        }

        /// <summary>
        /// Passes the entity title to the workflow entity business object and returns the string it
        /// gives back unchanged. Nothing is checked or converted here.
        /// </summary>
        public static string GetWorkFlowEntites(string _entityName)
        {
            IBLWFEntites bl = WFBLFactory.GetWFEntites();
            IEnvelope _env = new Envelope();



            return bl.GetByEntityTitle(_entityName);
        }

        /// <summary>
        /// Forwards a table name and a column name to the workflow business object's GetMaxCode and
        /// returns its string result as is. Any formatting or parsing of that value is left to the
        /// caller.
        /// </summary>
        public static string GetMaxColumnValue(string tableName, string column)
        {
            IBLWF bl = WFBLFactory.GetWF();
            string max = bl.GetMaxCode(tableName, column);

            return max;
        }

        /// <summary>
        /// Asks the training feedback business object for configuration rows matching the entity
        /// name and returns the whole DataSet. Callers choose which tables and rows to read.
        /// </summary>
        public static DataSet GetTndConfigrationEntity(string _entityName)
        {
            IBLTrainingFeedBack bl = TndBLFactory.GetTrainingFeedBack();
            IEnvelope _env = new Envelope();

            return (DataSet)bl.GetTndConfigrationByEntity(_entityName).GetMaster();
        }

        /// <summary>
        /// Fetches one workflow by id and returns the entire DataSet rather than a single row.
        /// FilterWFActions makes the same request inline and reads WFE_ID from Rows[0] of the first
        /// table.
        /// </summary>
        public static DataSet GetWorkFlowByID(string _wf_ID)
        {
            IBLOperations bl = WFBLFactory.GetWF();
            IEnvelope _env = new Envelope();
            WFSchema _wfSchema = new WFSchema();
            _wfSchema.WorkFlowID = _wf_ID;
            _env.SetMaster(_wfSchema);
            return (DataSet)bl.GetByID(_env).GetMaster();
        }

        /// <summary>
        /// The factory result is cast to IBLWFStages to reach GetByWFAndSeqNo. The cast throws
        /// InvalidCastException if the factory returns an object that does not implement that
        /// interface. The workflow id and the stage sequence number are passed straight through.
        /// </summary>
        public static DataSet GetWorkFlowStagesByWFAndCurrentStage(string _wf_ID, int _currentstage)
        {
            IBLWFStages bl = (IBLWFStages)WFBLFactory.GetWFStages();
            IEnvelope _env = new Envelope();
            return (DataSet)bl.GetByWFAndSeqNo(_wf_ID, _currentstage).GetMaster();
        }

        /// <summary>
        /// Returns the actions set up for one workflow stage, looked up by stage id. As in the
        /// stage lookup, a cast to IBLWFStageActions is needed to reach the by-stage query.
        /// </summary>
        public static DataSet GetWorkFlowStageActionByStageID(string _wsg_ID)
        {
            IBLWFStageActions bl = (IBLWFStageActions)WFBLFactory.GetWFStageActions();
            IEnvelope _env = new Envelope();
            return (DataSet)bl.GetByWFStageID(_wsg_ID).GetMaster();
        }

        /// <summary>
        /// Looks up the immediate boss from a user id through GetImmediateByCurrentUserID. Its twin
        /// below does the same lookup keyed by employee id through a different business method, so
        /// the two keys are not interchangeable.
        /// </summary>
        public static DataSet GetImmediateBossByUserID(string _user_ID)
        {
          IBLEmployee bl = SetupBLFactory.GetEmployee();
 	      IEnvelope _env = new Envelope();
          return (DataSet)bl.GetImmediateByCurrentUserID(_user_ID).GetMaster();
        }

        /// <summary>
        /// Same as the user-id lookup above, but keyed by employee id through
        /// GetImmediateByCurrentEmpID. The result DataSet is returned whole.
        /// </summary>
        public static DataSet GetImmediateBossByEmpID(string _emp_ID)
        {
          IBLEmployee bl = SetupBLFactory.GetEmployee();
 	      IEnvelope _env = new Envelope();
          return (DataSet)bl.GetImmediateByCurrentEmpID(_emp_ID).GetMaster();
        }

        /// <summary>
        /// Here the envelope's master is the raw employee id string, not a schema object as in
        /// GetWorkFlowByID. The employee business object's GetByID receives that string as its key.
        /// </summary>
        public static DataSet GetEmpNameByEmpID(string _emp_ID)
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(_emp_ID);
            return (DataSet)bl.GetByID(_env).GetMaster();
        }

        /// <summary>
        /// Returns the employees specifically assigned to a workflow stage, looked up by stage id.
        /// The factory result is cast to IBLWFStageActionsEmp, and the cast throws if the factory
        /// returns another type.
        /// </summary>
        public static DataSet GetSpecificEmployee(string _wsg_ID)
        {
            IBLWFStageActionsEmp bl = (IBLWFStageActionsEmp)WFBLFactory.GetWFStageActionsEmp();
            IEnvelope _env = new Envelope();
            return (DataSet)bl.GetWFSpecificEmployees(_wsg_ID).GetMaster();
        }
    }



}
