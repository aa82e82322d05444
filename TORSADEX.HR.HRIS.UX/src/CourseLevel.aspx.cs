namespace TORSADEX.HR.HRIS.UX
{
	using System;
	using System.Data;
	using System.Configuration;

	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using System.Transactions;

	using TORSADEX.HR.HRIS.CORE;
	using TORSADEX.HR.HRIS.SETUP.CORE;
	using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
	using Telerik.Web.UI; 

	/// <summary>
	///		Setup page for course levels.
	///	</summary>
	public class CourseLevel : BaseClass
	{    
		#region Page controls
		protected RadCodeBlock RadCodeBlock1;
		protected RadAjaxLoadingPanel RadAjaxLoadingPanel5;
		protected RadAjaxPanel RadAjaxPanel5;
		protected RadGrid RadGrid1;
		protected System.Web.UI.WebControls.Image imgerror;
		protected System.Web.UI.WebControls.Image imgsuccess;
		protected Label lblMessage;
		/// <summary>
		/// Hidden inputs hold the selected row's name and code and the code settings written by
		/// AutoCodeTag; HEnabledCodeTextBox is "1" when codes are generated and "0" when typed.
		/// </summary>
		protected HtmlInputHidden HCode;
		protected HtmlInputHidden HName;
		protected HtmlInputHidden HId;
		protected HtmlInputHidden HAutoCode;
		protected HtmlInputHidden HEnabledCodeTextBox;
		protected HtmlInputHidden HPrefixLength;
		protected HtmlInputHidden HCodePrefix;
		protected RadTabStrip RadTabStrip1;
		protected Label CSL_ID;
		protected HtmlImage imgedit;
		protected LinkButton SaveChanges;
		protected HtmlGenericControl imgdelete1;
		protected HtmlImage imgdelete;
		protected LinkButton Delete;
		protected RadTextBox CSL_CODE_PREFIX;
		protected RadTextBox CSL_CODE;
		protected RadTextBox CSL_TITLE;
		#endregion

		private string root = VirtualPathUtility.ToAbsolute("~");

		#region Web Form controls events handling
		#region page event handlers
		
        /// <summary>
        /// Setup runs only on the first request; postbacks return at once and rely on ViewState and
        /// the grid's own state. AutoCodeTag must run before BindData, because BindData reads
        /// CodePrefixLength to fill the ACTUALCODE column. Any failure, including a missing "S"
        /// query value in OnLoad, ends up in lblMessage.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Page.IsPostBack)
				return;
			
			try
			{
				UXUtilities.CanView(Request.QueryString["sys"],
					"925d8e1b-3876-4f4e-add8-f981ec486ac0",Request.QueryString.ToString() );  
				OnLoad();
				// PageLoad status makes the DataBound handler load the first row into the edit
				// fields rather than clearing them.
				ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
				AutoCodeTag();
				BindData();
				UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
				// Only the exact value "0" collapses the filter row; any other value, including a
				// missing setting, shows the filter menu.
				String FilterAllow = ConfigurationManager.AppSettings["GriFilter"];
				if (FilterAllow == "0")
				{
					RadGrid1.MasterTableView.IsFilterItemExpanded = false;
				}
				else
				{
					RadGrid1.FilterMenu.Visible = true;
				}
			}
			catch(Exception ex)
			{
				// GetExceptionMessage yields a friendlier text or null, in which case the raw
				// exception message is shown.
				string appmessage = Utilities.GetExceptionMessage(ex.Message);
				if (appmessage != null)
				{
					Utilities.SetMessage(lblMessage, appmessage, MessageType.Error);
				}
				else
				{
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
				}
				
				imgerror.Visible = true;
				imgsuccess.Visible = false;
			}
		}
		#endregion
		#region DataGrid Event Handlers

		/// <summary>
		/// Always selects the first item and copies its title and code into the hidden fields. With
		/// a prefix configured, the code comes from ACTUALCODE (the code without its prefix).
		/// Status PageLoad, Delete or Edit shows that row on the detail tab; any other status, such
		/// as Insert after a save, switches to the add tab with empty fields.
		/// </summary>
		protected void RadGrid1_DataBound(System.Object sender, System.EventArgs e)
		{
			
			if (RadGrid1.Items.Count > 0)
			{
				RadGrid1.Items[0].Selected = true;
				
				GridDataItem row = RadGrid1.Items[0];

				HName.Value = ((GridEditableItem)row)["CSL_TITLE"].Text;

				if (CodePrefixLength != 0)
					HCode.Value = ((GridEditableItem)row)["ACTUALCODE"].Text;
				else
					HCode.Value = ((GridEditableItem)row)["CSL_CODE"].Text;

				if ((ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString()) || (ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString()) || (ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString()))
				{
					RadTabStrip1.Tabs[0].Selected = true;

					if (CodePrefixLength != 0)
						CSL_CODE.Text = ((GridEditableItem)row)["ACTUALCODE"].Text;
					else
						CSL_CODE.Text = ((GridEditableItem)row)["CSL_CODE"].Text;

					CSL_TITLE.Text		 = ((GridEditableItem)row)["CSL_TITLE"].Text;
								

					CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
				}
				else
				{
					RadTabStrip1.Tabs[1].Selected = true;
					CSL_ID.Text				= string.Empty;
					CSL_CODE.Text			= string.Empty;
					CSL_TITLE.Text			= string.Empty;

					CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
				}
				
				// Puts the fixed prefix back into its read-only box whenever a prefix length is
				// configured.
				if (CodePrefixLength != System.Convert.ToInt32("0"))
					CSL_CODE_PREFIX.Text = CodePrefix.ToString();

			}
		}

		/// <summary>
		/// Runs whenever the grid asks for data again (paging, sorting, filtering, rebinds). It
		/// reloads the rows, clears the message and images, restores the "Auto" placeholder in auto
		/// mode, and returns to the detail tab if that tab is enabled.
		/// </summary>
		protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
			BindData();

			imgsuccess.Visible = false;
			imgerror.Visible = false;

			if (AutoTag == "true")
				CSL_CODE.Text = "Auto";			

			if (CodePrefixLength != 0)
				SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
			
			Utilities.SetMessage(lblMessage, "", MessageType.Information);			
			if (RadTabStrip1.Tabs[0].Enabled)
			{
				RadTabStrip1.SelectedIndex = 0;
				CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
			}
		}

		#endregion
		#region Button Click event handlers
		/// <summary>
		/// Deletes only when the grid has rows and the user holds the delete action; otherwise it
		/// reports or throws, and the catch shows the message.
		/// </summary>
		protected void Delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (RadGrid1.Items.Count > 0)
				{
					if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
					"a063bfe3-ad75-4017-b712-fd26ae439c3a"))
					{
						DeleteRecord();
						// If rows remain, the form is refilled from the selected item; if the last
						// row was removed, the fields are cleared instead.
						if (RadGrid1.Items.Count > 0)
						{
							ResetForm();
						}
						else
						{
							ClearFields();

							if (AutoTag == "true")
								CSL_CODE.Text = "Auto";
						}						

						RefreshUrl();

					}
					else
					{
						throw(new Exception("Your are not authorize to delete record"));
					}
				}
				else
				{
					Utilities.SetMessage(lblMessage,"No records to delete.", MessageType.Error);
				}
			
			}
			catch(Exception ex)
			{
				imgerror.Visible = true;
				imgsuccess.Visible = false;
				string appmessage = Utilities.GetExceptionMessage(ex.Message);
				if (appmessage != null)
				{
					Utilities.SetMessage(lblMessage, appmessage, MessageType.Error);
				}
				else
				{
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
				}
				RefreshUrl();
			}
			finally
			{
				// Reapplies the prefix box width on both the success and failure paths.
				if (CodePrefixLength != 0)
					SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
			}
		}
		
		protected void SaveChanges_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				SaveRecord();
				RefreshUrl();
			}
			catch(Exception ex)
			{
				// On failure, restores the button set for the tab in use so the user stays in add
				// or edit mode with their input.
				if (RadTabStrip1.SelectedIndex == 1)
				{
					CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
				}
				else
				{
					CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
				}

				string appmessage = Utilities.GetExceptionMessage(ex.Message);
				if (appmessage != null)
				{
					Utilities.SetMessage(lblMessage, appmessage, MessageType.Error);
				}
				else
				{
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
				}
				imgerror.Visible = true;
				imgsuccess.Visible = false;
				RefreshUrl();

			}
			finally
			{
				if (CodePrefixLength != 0)
					SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
			}
		}

		#endregion
		#endregion
		#region Generation of Code
		/// <summary>
		/// Reads the first row of the installation parameters. A null or empty table leaves AutoTag
		/// null and both lengths 0, which means typed codes without a prefix. AUTOTAG must equal
		/// the exact string "true" for auto mode. In auto mode the code box is disabled and shows
		/// "Auto". In typed mode MaxLength comes from LENGTH. Both modes hide the prefix box when
		/// PREFIXLENGTH is 0.
		/// </summary>
		private void AutoCodeTag()
		{
			
				DataTable dt = UXUtilities.GetInstallationParameter("SETUP_COURSELEVEL");

				if (dt != null)
				{
					if (dt.Rows.Count > 0)
					{                        
						AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
						CodePrefixLength = System.Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);

						if (AutoTag == "true")
						{                          
							#region CODE with AUTO TAG = TRUE
							if (CodePrefixLength != 0)
							{
								CodePrefix = dt.Rows[0]["PREFIX"].ToString();
								HPrefixLength.Value = CodePrefixLength.ToString();
								HCodePrefix.Value = CodePrefix.ToString();

								SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));

								CSL_CODE_PREFIX.Text = HCodePrefix.Value;
								CSL_CODE.Text = HAutoCode.Value;						
							}
							else
							{
								HCodePrefix.Value = string.Empty;
								CSL_CODE_PREFIX.Visible = false;
							}

							CSL_CODE.Enabled	= false;
							CSL_CODE.Text		= "Auto";
							HEnabledCodeTextBox.Value = "1";							
							#endregion
						}
						else
						{
							#region CODE with AUTO TAG = FALSE						
							if (CodePrefixLength != 0)
							{
								CodePrefix = dt.Rows[0]["PREFIX"].ToString();
								HCodePrefix.Value = CodePrefix.ToString();								
								HPrefixLength.Value = CodePrefixLength.ToString();

								SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
								CSL_CODE_PREFIX.Text = HCodePrefix.Value;							
							}
							else
							{
								HCodePrefix.Value = string.Empty;
								CSL_CODE_PREFIX.Visible = false;
							}				
							CodeLength			= System.Convert.ToInt32(dt.Rows[0]["LENGTH"]);
							CSL_CODE.MaxLength	= CodeLength;
							HEnabledCodeTextBox.Value = "0";
							#endregion							
						}						
					}
				}			
		}

		/// <summary>
		/// Sizes the prefix box at 10 pixels per character for lengths 1 to 4, so a length of 3
		/// gives 30 pixels; any other length leaves the width unchanged.
		/// </summary>
		private void SetCodePrefixWidth(int _CodePrefixLength)
		{
		switch(_CodePrefixLength)
			{
				case 1:
					CSL_CODE_PREFIX.Width = Unit.Pixel(10);
					break;
				
				case 2:
					CSL_CODE_PREFIX.Width = Unit.Pixel(20);
					break;

				case 3:
					CSL_CODE_PREFIX.Width = Unit.Pixel(30);
					break;

				case 4:
					CSL_CODE_PREFIX.Width = Unit.Pixel(40);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// This and the following properties store their values in ViewState because AutoCodeTag
		/// runs only on the first request; an absent entry reads back as null or 0.
		/// </summary>
		public string Code
		{
			get
			{
				if (ViewState["Code"] != null)
				{
					string val = (string)ViewState["Code"];
					if (val != null)
						return val;
					else
						return null;
				}
				else
					return null;
			}
			set
			{
				ViewState["Code"] = value;
			}
		}

		public string CodePrefix
		{
			get
			{
				if (ViewState["CodePrefix"] != null)
				{
					string val = (string)ViewState["CodePrefix"];
					if (val != null)
						return val;
					else
						return null;
				}
				else
					return null;
			}
			set
			{
				ViewState["CodePrefix"] = value;
			}
		}

		public int CodeLength
		{
			get
			{
				if (ViewState["CodeLength"] != null)
				{
					int val = (int)ViewState["CodeLength"];
					if (val != 0)
						return val;					
					else
						return 0;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				ViewState["CodeLength"] = value;
			}
		}

		public string AutoTag
		{
			get
			{
				if (ViewState["AutoTag"] != null)
				{
					string val = (string)ViewState["AutoTag"];
					return val;					
				}
				else
				{
					return null;
				}
			}
			set
			{
				ViewState["AutoTag"] = value;
			}
		}

		/// <summary>
		/// A value of 0 means no prefix. Many branches test it to decide between CSL_CODE and the
		/// prefix-stripped ACTUALCODE.
		/// </summary>
		public int CodePrefixLength
		{
			get
			{
				if (ViewState["CodePrefixLength"] != null)
				{
					int val = (int)ViewState["CodePrefixLength"];
					if (val !=0)
						return val;					
					else
						return 0;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				ViewState["CodePrefixLength"] = value;
			}
		}

		/// <summary>
		/// Acts only on the add tab in auto mode. It fetches the next code and drops the first
		/// CodePrefixLength characters for display, so with a prefix length of 2 a generated
		/// "CL0007" shows as "0007".
		/// </summary>
		private void GenerateNewCodeAfterAdd()
		{
			if (RadTabStrip1.SelectedIndex == 1)
			{
				if (AutoTag == "true")
				{
					if (CodePrefixLength != 0)
					{
						HPrefixLength.Value = CodePrefixLength.ToString();

						Code = UXUtilities.GenerateCode("SETUP_COURSELEVEL", "CSL_CODE");
						HAutoCode.Value = Code.Substring(System.Convert.ToInt32(HPrefixLength.Value));
						CSL_CODE.Text = HAutoCode.Value;
						SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));						
					}
					else
					{
						Code = UXUtilities.GenerateCode("SETUP_COURSELEVEL", "CSL_CODE");
						HAutoCode.Value = Code.ToString();
						CSL_CODE.Text = HAutoCode.Value;
					}

					CSL_CODE.Enabled = false;
					HEnabledCodeTextBox.Value = "1";
				}
			}
		}

		/// <summary>
		/// Same generation as after an add, but without checking which tab is selected.
		/// </summary>
		private void GenerateNewCodeAfterDelete()
		{
			if (AutoTag == "true")
			{
				if (CodePrefixLength != 0)
				{
					HPrefixLength.Value = CodePrefixLength.ToString();

					Code = UXUtilities.GenerateCode("SETUP_COURSELEVEL", "CSL_CODE");
					HAutoCode.Value = Code.Substring(System.Convert.ToInt32(HPrefixLength.Value));
					CSL_CODE.Text = HAutoCode.Value;
					SetCodePrefixWidth(System.Convert.ToInt32(CodePrefixLength));
				}
				else
				{
					Code = UXUtilities.GenerateCode("SETUP_COURSELEVEL", "CSL_CODE");
					HAutoCode.Value = Code.ToString();
					CSL_CODE.Text = HAutoCode.Value;
				}
				CSL_CODE.Enabled = false;
				HEnabledCodeTextBox.Value = "1";
			}
		}
		#endregion

		#region Data Handling Function
		/// <summary>
		/// Loads the active course levels. An empty result disables the detail tab and forces add
		/// mode. Otherwise it adds ACTUALCODE and, with a prefix, fills it with CSL_CODE minus its
		/// first CodePrefixLength characters: length 2 turns "CL01" into "01". A code shorter than
		/// the prefix length makes Substring throw.
		/// </summary>
		private void BindData()
		{
            IBLOperations bl;
            bl = SetupBLFactory.GetCourseLevel();
			IEnvelope obj = new Envelope() ;	
			DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            RadGrid1.DataSource = ds;
			
			if(ds.Tables[0].Rows.Count ==0)
			{
				RadTabStrip1.Tabs[0].Enabled = false;
				RadTabStrip1.Tabs[1].Selected = true;
				CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
			}
			else
			{
				// ACTUALCODE is added only when rows exist, and it stays empty when no prefix is
				// configured.
				ds.Tables[0].Columns.Add("ACTUALCODE");
				if (CodePrefixLength != 0)
				{

					foreach(DataRow row in ds.Tables[0].Rows)
					{
						if (CodePrefixLength.ToString() != "0")
							row["ACTUALCODE"] = row["CSL_CODE"].ToString().Substring(System.Convert.ToInt32(CodePrefixLength));
					}
				}

				RadTabStrip1.Tabs[0].Enabled = true;
				RadTabStrip1.Tabs[0].Selected = true;
				
				
				CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
			}
		}
		#endregion
		#region Design and Miscelleneous Functions
        
		/// <summary>
		/// Sets the master page title, shows the content column, builds the menus with fixed group
		/// 3 and the submenu from the "S" query value, and preselects grid index 0. int.Parse
		/// throws if "S" is missing.
		/// </summary>
		private void OnLoad()
		{
			HtmlGenericControl objheader;
			objheader = (HtmlGenericControl)Master.FindControl("contenttitle");
			objheader.InnerText = "Course Level"; 
			HtmlGenericControl objcontentcolumn ;
			objcontentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
			objcontentcolumn.Visible = true;
			UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 2);
			UXUtilities.ShowGroups(Master, 3);
			Utilities.SetMessage(lblMessage, "", MessageType.Information);
			GridIndexCollection col = RadGrid1.SelectedIndexes;
			col.Add(0);
		}

		/// <summary>
		/// The record ID is read from the selected item's cell at index 2. Only a return of 1
		/// counts as success and rebinds the grid; any other value leaves the grid and message as
		/// they were.
		/// </summary>
		private void DeleteRecord()
		{
            IBLOperations bl;
            bl = SetupBLFactory.GetCourseLevel();
			
			IEnvelope obj = new Envelope();
			obj.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);

			int ret = bl.Remove(obj);

			if(ret==1)
			{
				
				ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
				BindData();	
				RadGrid1.DataBind();
				imgsuccess.Visible = true;
				imgerror.Visible = false;
				Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Information);
			}
		}

		/// <summary>
		/// Both inputs are checked before any business-layer call. Tab 0 edits the selected row;
		/// any other tab inserts a new record. Each path requires its own action permission.
		/// </summary>
		private void SaveRecord()
		{
			Utilities.CheckInvalidCharacters(CSL_CODE.Text);
			Utilities.CheckInvalidCharacters(CSL_TITLE.Text);

			IBLOperations bl;
			bl = SetupBLFactory.GetCourseLevel();

			CourseLevelSchema schema = new CourseLevelSchema();
			IEnvelope obj = new Envelope();
			int ret=0;

			if (RadTabStrip1.SelectedIndex == 0)
			{
				if (RadGrid1.Items.Count > 0)
				{
					if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
						"6c970fb8-64ba-42fd-8b98-0a5983a47d7a"))
					{
						schema.CourseLevelID = RadGrid1.SelectedItems[0].Cells[2].Text;

						// Rebuilds the stored code from the prefix and the typed suffix: prefix
						// "CL" with "01" saves "CL01".
						if (!(CodePrefixLength == System.Convert.ToInt32("0")))
							schema.CourseLevelCode = CodePrefix + CSL_CODE.Text.Trim();
						else
							schema.CourseLevelCode = CSL_CODE.Text.Trim();

						schema.CourseLevelTitle = CSL_TITLE.Text.Trim();
						obj.SetMaster(schema);
						ret = bl.Edit(obj);
						ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
					}
					else
					{
						throw(new Exception("Your are not authorize to update record"));
					}
				}
				else
				{
					throw(new Exception("No Records to Edit"));
				}
				
			}
			else
			{
				if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
					"f144900b-c881-4e00-8b14-7b56c121d66f"))
				{
					// Code generation and insert share one transaction. The scope completes only
					// when Insert returns a positive count; otherwise disposing it rolls the work
					// back.
					using(TransactionScope tnx = new TransactionScope())
					{
						if (AutoTag == "true")
							schema.CourseLevelCode = UXUtilities.GenerateCode("SETUP_COURSELEVEL", "CSL_CODE");
						else
							schema.CourseLevelCode = CodePrefix + CSL_CODE.Text.Trim();


						schema.CourseLevelTitle = CSL_TITLE.Text.Trim();
						obj.SetMaster(schema);
						ret = bl.Insert(obj);

						if (ret > 0)
						{
							tnx.Complete();
							tnx.Dispose();
						}
						tnx.Dispose();
					}

					ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
				}
				else
				{
					throw(new Exception("Your are not authorize to add record"));
				}
			}
			// The grid refresh and success message need a return of exactly 1; on the add tab in
			// auto mode the code box goes back to "Auto".
			if(ret==1)
			{
				BindData();				
				RadGrid1.DataBind();
				if (RadTabStrip1.SelectedIndex == 1)
					if (AutoTag == "true")
						CSL_CODE.Text = "Auto";		
				imgsuccess.Visible = true;
				imgerror.Visible = false;
				Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);	
			}
		}

		/// <summary>
		/// Parses the "M" and "S" query values to rebuild the menus and groups; int.Parse throws if
		/// either is absent.
		/// </summary>
		private void RefreshUrl()
		{
			UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
			UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));  
			UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"])); 
		}

		/// <summary>
		/// In auto mode the code text is kept so the caller can put the "Auto" placeholder back.
		/// </summary>
		private void ClearFields()
		{
			if (AutoTag != "true")
			{
				CSL_CODE.Text = string.Empty;
			}
			
			CSL_TITLE.Text = "";
		}

		/// <summary>
		/// Cell indexes 2, 3, 4 and 5 hold ID, code, title and ACTUALCODE, so they must match the
		/// grid's column layout.
		/// </summary>
		private void ResetForm()
		{
			CSL_ID.Text			= RadGrid1.SelectedItems[0].Cells[2].Text;

			if (CodePrefixLength != 0)
				CSL_CODE.Text		= RadGrid1.SelectedItems[0].Cells[5].Text;
			else
				CSL_CODE.Text		= RadGrid1.SelectedItems[0].Cells[3].Text;

			CSL_TITLE.Text		= RadGrid1.SelectedItems[0].Cells[4].Text;                       
		}
		#endregion
	}
}
