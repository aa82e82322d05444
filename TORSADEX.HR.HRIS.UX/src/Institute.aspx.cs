/*
 * Lists institute records in a grid and edits them in a two-tab form, where tab 0 shows or edits
 * the selected record and tab 1 adds a new one. On the first request it checks view permission and
 * sets up the master page menus. It then reads the code-generation settings into ViewState-backed
 * properties, fills the city list and binds the grid, and the grid's DataBound handler copies the
 * first row into hidden fields and the form. Save and delete check action permission, send the
 * record to the business layer in an envelope, rebind, and report in lblMessage with the success
 * or error image. AutoCodeTag must run before BindData, because BindData uses CodePrefixLength to
 * strip the prefix from stored codes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX
{
	public partial class Institute : BaseClass
	{
		string root = VirtualPathUtility.ToAbsolute("~");
		/// <summary>
		/// Read once per page instance; GetCity labels cities "(code) title" for "1" and "2" and
		/// "title (code)" for "3" and "4", and sorts by code for "1" and "4" and by title for "2"
		/// and "3".
		/// </summary>
		string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
		
		#region Variable Decalartion
		/// <summary>
		/// Last code returned by UXUtilities.GenerateCode, kept in ViewState across postbacks; null
		/// until a code has been generated.
		/// </summary>
		public string Code
		{
			get
			{
				if (ViewState["Code"] != null)
				{
					string _Code = ((string)ViewState["Code"]);
					if (_Code != null)
						return _Code;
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
					string _Prefix = ((string)ViewState["CodePrefix"]);
					if (_Prefix != null)
						return _Prefix;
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

		/// <summary>
		/// Maximum length of the typed code, set only when codes are entered by hand; 0 when never
		/// set.
		/// </summary>
		public int CodeLength
		{
			get
			{
				if (ViewState["CodeLength"] != null)
				{
					int _Length = ((int)ViewState["CodeLength"]);
					if (_Length != 0)
						return _Length;
					else
						return 0;
				}
				else
					return 0;
			}
			set
			{
				ViewState["CodeLength"] = value;
			}
		}

		/// <summary>
		/// Compared with the exact string "true"; any other value, including null when no settings
		/// row exists, means codes are typed by hand.
		/// </summary>
		public string AutoTag
		{
			get
			{
				if (ViewState["AutoTag"] != null)
				{
					string _Length = ((string)ViewState["AutoTag"]);
					return _Length;
				}
				else
					return null;
			}
			set
			{
				ViewState["AutoTag"] = value;
			}
		}
		/// <summary>
		/// Zero means no prefix; a nonzero value makes BindData strip that many characters from
		/// stored codes and makes SaveRecord put CodePrefix back in front.
		/// </summary>
		public int CodePrefixLength
		{
			get
			{
				if (ViewState["CodePrefixLength"] != null)
				{
					int _Length = ((int)ViewState["CodePrefixLength"]);
					if (_Length != 0)
						return _Length;
					else
						return 0;
				}
				else
					return 0;
			}
			set
			{
				ViewState["CodePrefixLength"] = value;
			}
		}

		#endregion

		#region CodeBehind Methods
		/// <summary>
		/// Runs setup only on the first request; postbacks rely on the ViewState properties and
		/// control state.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				try
				{
					// Any exception from here on is shown in lblMessage with the error image
					// instead of breaking the page.
					UXUtilities.CanView(Request.QueryString["sys"], "5834b334-0409-415c-87d8-d922a8455ef5", Request.QueryString.ToString());

					OnLoad();
					// Must be set before the grid binds, because RadGrid1_DataBound reads this
					// entry without a null check.
					ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
					AutoCodeTag();
					GetCity();
					BindData();

					UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });

					// "0" collapses the grid's filter row; any other value, including a missing
					// setting, shows the filter menu instead.
					string GriFilter = ConfigurationManager.AppSettings["GriFilter"];

					if (GriFilter == "0")
					{
						this.RadGrid1.MasterTableView.IsFilterItemExpanded = false;
					}
					else
					{
						this.RadGrid1.FilterMenu.Visible = true;
					}
				}
				catch (Exception ex)
				{
					string _Message = Utilities.GetExceptionMessage(ex.Message);
					if (_Message != null)
						Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
					else
						Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

					imgerror.Visible = true;
					imgsuccess.Visible = false;
				}
			}
		}
		/// <summary>
		/// Selects the first grid row and mirrors it into the hidden fields; the visible form is
		/// filled from it or cleared depending on the last action stored in CurrentStatus.
		/// </summary>
		protected void RadGrid1_DataBound(object sender, EventArgs e)
		{
			if (RadGrid1.Items.Count > 0)
			{
				RadGrid1.Items[0].Selected = true;
				GridDataItem _Item1 = RadGrid1.Items[0];
				HName.Value = _Item1["IST_NAME"].Text;

				// With a prefix, ACTUALCODE holds the code without it; for a prefix length of 2
				// and a stored code "IN0007", the field gets "0007".
				if (CodePrefixLength != 0)
					HCode.Value = _Item1["ACTUALCODE"].Text;
				else
					HCode.Value = _Item1["IST_CODE"].Text;

				HAddress1.Value = _Item1["IST_ADDRESS1"].Text;
				HAdress2.Value = _Item1["IST_ADDRESS2"].Text;
				HPOX.Value = _Item1["IST_POBOX"].Text;
				HPCode.Value = _Item1["IST_POSTALCODE"].Text;
				HTelephone.Value = _Item1["IST_TELEPHONE"].Text;
				HFax.Value = _Item1["IST_FAX"].Text;

				HEmail.Value = _Item1["IST_EMAIL"].Text;
				HCPersonPri.Value = _Item1["IST_CONTACTPERSON1"].Text;
				HCpersonSec.Value = _Item1["IST_CONTACTPERSON2"].Text;

				string _Status = _Item1["IST_STATUS"].Text;
				HUrl.Value = _Item1["IST_URL"].Text;
				HCity.Value = _Item1["CTY_ID"].Text;

				// After a page load, delete or edit the details tab shows the first row; after an
				// insert the add tab stays selected with an empty form for the next record.
				if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
				{
					RadTabStrip1.Tabs[0].Selected = true;
					if (CodePrefixLength != 0)
						IST_CODE.Text = _Item1["ACTUALCODE"].Text;
					else
						IST_CODE.Text = _Item1["IST_CODE"].Text;
					IST_NAME.Text = _Item1["IST_NAME"].Text;
					IST_ADDRESS1.Text = _Item1["IST_ADDRESS1"].Text;
					IST_ADDRESS2.Text = _Item1["IST_ADDRESS2"].Text;
					IST_POBOX.Text = _Item1["IST_POBOX"].Text;
					IST_POSTALCODE.Text = _Item1["IST_POSTALCODE"].Text;
					IST_TELEPHONE.Text = _Item1["IST_TELEPHONE"].Text;
					IST_FAX.Text = _Item1["IST_FAX"].Text;
					IST_EMAIL.Text = _Item1["IST_EMAIL"].Text;
					IST_CONTACTPERSON1.Text = _Item1["IST_CONTACTPERSON1"].Text;
					IST_CONTACTPERSON2.Text = _Item1["IST_CONTACTPERSON2"].Text;
					IST_URL.Text = _Item1["IST_URL"].Text;
					CTY_ID.SelectedValue = _Item1["CTY_ID"].Text;
					CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
				}
				else
				{
					RadTabStrip1.Tabs[1].Selected = true;
					IST_CODE.Text = string.Empty;
					IST_NAME.Text = string.Empty;
					IST_ADDRESS1.Text = string.Empty;
					IST_ADDRESS2.Text = string.Empty;
					IST_POBOX.Text = string.Empty;
					IST_POSTALCODE.Text = string.Empty;
					IST_TELEPHONE.Text = string.Empty;
					IST_FAX.Text = string.Empty;
					IST_EMAIL.Text = string.Empty;
					IST_CONTACTPERSON1.Text = string.Empty;
					IST_CONTACTPERSON2.Text = string.Empty;
					IST_URL.Text = string.Empty;
					CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
				}

				// The prefix box is refilled on every bind so it keeps showing CodePrefix, which
				// AutoCodeTag sets whenever the prefix length is nonzero.
				if (CodePrefixLength != Convert.ToInt32("0"))
					IST_CODE_PREFIX.Text = CodePrefix.ToString();
			}
		}

		/// <summary>
		/// Called whenever the grid needs data again, for example on paging, sorting or filtering;
		/// it also resets the message, the images and the code box display.
		/// </summary>
		protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
			BindData();
			imgsuccess.Visible = false;
			imgerror.Visible = false;
			if (AutoTag == "true")
				IST_CODE.Text = "Auto";

			if (CodePrefixLength != 0)
				SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

			Utilities.SetMessage(lblMessage, "", MessageType.Success); //Clearing the Message.
			// Tab 0 is enabled only when BindData found at least one record, so the page returns
			// to the details view only in that case.
			if (RadTabStrip1.Tabs[0].Enabled)
			{
				RadTabStrip1.SelectedIndex = 0;

				CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
			}
		}
		/// <summary>
		/// Deletes the selected record if allowed, then shows the new selection or, when the grid
		/// is empty, an empty form.
		/// </summary>
		protected void Delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (RadGrid1.Items.Count > 0)
				{
					if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "6e426191-ea74-42b5-8355-3182a449c466"))
					{
						DeleteRecord();
						// Items.Count here reflects the rebind done inside DeleteRecord, not the
						// count before the delete.
						if (RadGrid1.Items.Count > 0)
							ResetForm();
						else
						{
							ClearFields();
							if (AutoTag == "true")
								IST_CODE.Text = "Auto";
						}
					  RefreshUrl();
					}
					else
						throw new Exception("Your are not authorize to delete record");
				}
				else
					Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
			}
			catch (Exception ex)
			{
				imgerror.Visible = true;
				imgsuccess.Visible = false;

				string _Message = Utilities.GetExceptionMessage(ex.Message);
				if (_Message != null)
					Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
				else
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

				RefreshUrl();
			}
			finally
			{
				// Runs on success and failure alike so the prefix box keeps a width matching the
				// prefix length.
				if (CodePrefixLength != 0)
					SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
			}
		}
		protected void SaveChanges_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveRecord();                
				RefreshUrl();
			}
			catch (Exception ex)
			{
				// On failure the buttons are put back to match the tab the user was on, so the
				// form stays usable for a retry.
				if (RadTabStrip1.SelectedIndex == 1)
					CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
				else
					CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

				string _Message = Utilities.GetExceptionMessage(ex.Message);
				if (_Message != null)
					Utilities.SetMessage(lblMessage, _Message, MessageType.Error);
				else
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

				imgerror.Visible = true;
				imgsuccess.Visible = false;
				RefreshUrl();
			}
			finally
			{
				if (CodePrefixLength != 0)
					SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
			}
		}
		#endregion

		#region Custom Functions

		/// <summary>
		/// Reads the SETUP_INSTITUTE settings and handles four cases: generated codes with or
		/// without a prefix, and typed codes with or without a prefix. A null or empty settings
		/// table leaves AutoTag null and CodePrefixLength 0, which means typed codes with no
		/// prefix.
		/// </summary>
		private void AutoCodeTag()
		{
			DataTable _InstallationParameter = UXUtilities.GetInstallationParameter("SETUP_INSTITUTE");
			if (_InstallationParameter != null)
			{
				if (_InstallationParameter.Rows.Count > 0)
				{
					AutoTag = _InstallationParameter.Rows[0]["AUTOTAG"].ToString();
					CodePrefixLength = Convert.ToInt32(_InstallationParameter.Rows[0]["PREFIXLENGTH"]);
					if (AutoTag == "true")
					{
						if (CodePrefixLength != 0)
						{
							CodePrefix = _InstallationParameter.Rows[0]["PREFIX"].ToString();
							HPrefixLength.Value = CodePrefixLength.ToString();
							HCodePrefix.Value = CodePrefix.ToString();
							SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
							IST_CODE_PREFIX.Text = HCodePrefix.Value;
						}
						else
						{
							// Without a prefix the full generated code is kept in HAutoCode and
							// the prefix box is hidden.
							Code = UXUtilities.GenerateCode("SETUP_INSTITUTE", "IST_CODE");
							HAutoCode.Value = Code.ToString();
							HCodePrefix.Value = string.Empty;
							IST_CODE_PREFIX.Visible = false;
						}
						// In generated mode the code box is locked and shows "Auto"; SaveRecord
						// fetches the real code at insert time.
						IST_CODE.Enabled = false;
						IST_CODE.Text = "Auto";
						// HEnabledCodeTextBox records whether the code box is locked ("1") or
						// editable ("0").
						HEnabledCodeTextBox.Value = "1";
					}
					else
					{
						if (CodePrefixLength != 0)
						{
							CodePrefix = _InstallationParameter.Rows[0]["PREFIX"].ToString();
							HCodePrefix.Value = CodePrefix.ToString();
							HPrefixLength.Value = CodePrefixLength.ToString();
							SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
							IST_CODE_PREFIX.Text = HCodePrefix.Value;
						}
						else
						{
							HCodePrefix.Value = string.Empty;
							IST_CODE_PREFIX.Visible = false;
						}
						// When codes are typed by hand, LENGTH caps how many characters may be
						// entered after the prefix.
						CodeLength = Convert.ToInt32(_InstallationParameter.Rows[0]["LENGTH"]);
						IST_CODE.MaxLength = CodeLength;
						HEnabledCodeTextBox.Value = "0";
					}
				}
			}
		}
		/// <summary>
		/// Gives the prefix box 10 pixels per character for prefix lengths 1 to 4, so a length of 3
		/// gives 30 pixels; any other length leaves the width unchanged.
		/// </summary>
		private void SetCodePrefixWidth(int _CodePrefixLength)
		{
			switch (_CodePrefixLength)
			{
				case 1:
					IST_CODE_PREFIX.Width = Unit.Pixel(10);
					break;
				case 2:
					IST_CODE_PREFIX.Width = Unit.Pixel(20);
					break;
				case 3:
					IST_CODE_PREFIX.Width = Unit.Pixel(30);
					break;
				case 4:
					IST_CODE_PREFIX.Width = Unit.Pixel(40);
					break;
			}
		}

		/// <summary>
		/// On the add tab in generated mode, fetches the next code and shows only the part after
		/// the prefix.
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
						Code = UXUtilities.GenerateCode("SETUP_INSTITUTE", "IST_CODE");
						// The prefix is cut off by length, so for a prefix length of 2 and a
						// generated code "IN0008" the box shows "0008".
						HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
						IST_CODE.Text = HAutoCode.Value;
						SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
					}
					else
					{
						Code = UXUtilities.GenerateCode("SETUP_INSTITUTE", "IST_CODE");
						HAutoCode.Value = Code.ToString();
						IST_CODE.Text = HAutoCode.Value;
					}
					IST_CODE.Enabled = false;
					HEnabledCodeTextBox.Value = "1";
				}
			}
		}
		/// <summary>
		/// Same as GenerateNewCodeAfterAdd but without the add-tab check.
		/// </summary>
		private void GenerateNewCodeAfterDelete()
		{
			if (AutoTag == "true")
			{
				if (CodePrefixLength != 0)
				{
					HPrefixLength.Value = CodePrefixLength.ToString();
					Code = UXUtilities.GenerateCode("SETUP_INSTITUTE", "IST_CODE");
					HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
					IST_CODE.Text = HAutoCode.Value;
					SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
				}
				else
				{
					Code = UXUtilities.GenerateCode("SETUP_INSTITUTE", "IST_CODE");
					HAutoCode.Value = Code.ToString();
					IST_CODE.Text = HAutoCode.Value;
				}
				IST_CODE.Enabled = false;
				HEnabledCodeTextBox.Value = "1";
			}
		}

		/// <summary>
		/// Loads every institute record (RecordStatus.All) into the grid and sets the tabs and
		/// buttons for an empty or non-empty list.
		/// </summary>
		private void BindData()
		{
			IBLInstitute _bl = (IBLInstitute)(SetupBLFactory.GetInstitute());
			IEnvelope _envelop = new Envelope();
			DataSet _dsInstitute = (DataSet)_bl.GetAllInstitute(RecordStatus.All).GetMaster();
			RadGrid1.DataSource = _dsInstitute;
			if (_dsInstitute.Tables[0].Rows.Count > 0)
			{
				// The status checkbox follows the first row's IST_STATUS, where "1" means checked.
				string IN_STATUS = _dsInstitute.Tables[0].Rows[0]["IST_STATUS"].ToString();
				if (IN_STATUS == "1")
					IST_STATUS.Checked = true;
				else
					IST_STATUS.Checked = false;

				// IstStatus adds a text column showing "Active" for status "1" and "In-Active" for
				// any other value.
				_dsInstitute.Tables[0].Columns.Add("IstStatus");
				foreach (DataRow _dr in _dsInstitute.Tables[0].Rows)
				{
					if (_dr["IST_STATUS"].ToString() == "1")
						_dr["IstStatus"] = "Active";
					else
						_dr["IstStatus"] = "In-Active";

				}

			}
			// With no records the details tab is disabled and the add tab is selected, so adding
			// is the only action left.
			if (_dsInstitute.Tables[0].Rows.Count == 0)
			{
				RadTabStrip1.Tabs[0].Enabled = false;
				RadTabStrip1.Tabs[1].Selected = true;
				CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
			}
			else
			{
				// ACTUALCODE is added whenever there are rows but filled only when a prefix is
				// set; every stored code must then be at least CodePrefixLength characters long,
				// or Substring throws.
				_dsInstitute.Tables[0].Columns.Add("ACTUALCODE");
				if (CodePrefixLength != 0)
				{

					foreach (DataRow _dr in _dsInstitute.Tables[0].Rows)
					{
						if (CodePrefixLength.ToString() != "0")
							_dr["ACTUALCODE"] = _dr["IST_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
					}
				}
				
				RadTabStrip1.Tabs[0].Enabled = true;
				RadTabStrip1.Tabs[0].Selected = true;
				CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

			}
		}

		/// <summary>
		/// Sets the master page title, shows the content column and builds the menus from the query
		/// string.
		/// </summary>
		private void OnLoad()
		{
			HtmlGenericControl _Title = (HtmlGenericControl)Master.FindControl("contenttitle");
			_Title.InnerText = "Institute";

			HtmlGenericControl _Div = (HtmlGenericControl)Master.FindControl("contentcolumn");
			_Div.Visible = true;

			// Only modules 1, 3 and 5 call ShowMenus here, each with its own fixed last argument;
			// other module ids skip the menu call.
			int moduleID = Convert.ToInt32(Request.QueryString["M"]);
			if (moduleID == 1)
			{
				UXUtilities.ShowMenus(Master, moduleID, int.Parse(Request.QueryString["S"].ToString()), 6);
			}
			else if (moduleID == 3)
			{
				UXUtilities.ShowMenus(Master, moduleID, int.Parse(Request.QueryString["S"].ToString()), 4);
			}
			else if (moduleID == 5)
			{
				UXUtilities.ShowMenus(Master, moduleID, int.Parse(Request.QueryString["S"].ToString()), 15);
			}

			UXUtilities.ShowGroups(Master, Convert.ToInt32(Request.QueryString["M"]));
			Utilities.SetMessage(lblMessage, "", MessageType.Success);

			// Preselects the first grid row so SelectedItems[0] is available to the save and
			// delete paths.
			RadGrid1.SelectedIndexes.Add(0);

		}

		/// <summary>
		/// Fills the city combo, using the DataTable expression column "Desc" as display text and
		/// CTY_ID as the value.
		/// </summary>
		private void GetCity()
		{
			IBLOperations _bl = SetupBLFactory.GetCity();
			IEnvelope _envelop = new Envelope();
			DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.All).GetMaster();

			if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
				_ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
			else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
				_ds.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

			DataView dataView = new DataView();
			dataView.Table = _ds.Tables[0];
			if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
				dataView.Sort = "CTY_CODE";
			else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
				dataView.Sort = "CTY_TITLE";


			CTY_ID.DataSource = dataView;
			CTY_ID.DataTextField = "Desc";
			CTY_ID.DataValueField = "CTY_ID";
			CTY_ID.DataBind();
		}
		/// <summary>
		/// Removes the record whose id is in cell 2 of the first selected grid item.
		/// </summary>
		private void DeleteRecord()
		{
			IBLOperations _bl = SetupBLFactory.GetInstitute();
			IEnvelope _envelop = new Envelope();
			_envelop.SetMaster(((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text);
			int iResult = _bl.Remove(_envelop);
			// Only a result of exactly 1 rebinds and reports success; any other result leaves the
			// page and the message unchanged.
			if (iResult == 1)
			{
				// CurrentStatus is set to Delete before DataBind, so RadGrid1_DataBound fills the
				// form from the new first row.
				ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
				BindData();
				RadGrid1.DataBind();

				imgsuccess.Visible = true;
				imgerror.Visible = false;
				Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
			}
		}
		/// <summary>
		/// Validates the text fields, then either edits the selected record (tab 0) or inserts a
		/// new one (tab 1), and rebinds on success.
		/// </summary>
		private void SaveRecord()
		{
			// Every text field passes through CheckInvalidCharacters before any record is built.
			Utilities.CheckInvalidCharacters(IST_CODE.Text);
			Utilities.CheckInvalidCharacters(IST_NAME.Text);
			Utilities.CheckInvalidCharacters(IST_ADDRESS1.Text);
			Utilities.CheckInvalidCharacters(IST_ADDRESS2.Text);
			Utilities.CheckInvalidCharacters(IST_POBOX.Text);
			Utilities.CheckInvalidCharacters(IST_POSTALCODE.Text);
			Utilities.CheckInvalidCharacters(IST_TELEPHONE.Text);
			Utilities.CheckInvalidCharacters(IST_EMAIL.Text);
			Utilities.CheckInvalidCharacters(IST_CONTACTPERSON1.Text);
			Utilities.CheckInvalidCharacters(IST_CONTACTPERSON2.Text);
			Utilities.CheckInvalidCharacters(IST_FAX.Text);
			Utilities.CheckInvalidCharacters(IST_URL.Text);

			IBLOperations _bl = SetupBLFactory.GetInstitute();
			InstituteSchema _institute = new InstituteSchema();
			IEnvelope _envelop = new Envelope();
			int iResult = 0;
			int status;
			if (IST_STATUS.Checked)
				status = 1;
			else
				status = 0;

			// The selected tab, not a hidden flag, decides between edit and insert.
			if (RadTabStrip1.SelectedIndex == 0)
			{
				if (RadGrid1.Items.Count > 0)
				{
					if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "c81b9a16-ba61-414c-baa3-ee86654a7719"))
					{
						_institute.InstituteID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
						// The stored code is the prefix plus the typed part, so "IN" plus "0007"
						// is saved as "IN0007".
						if (CodePrefixLength != Convert.ToInt32("0"))
							_institute.InstituteCode = CodePrefix + IST_CODE.Text.Trim();
						else
							_institute.InstituteCode = IST_CODE.Text.Trim();

						_institute.InstituteName = IST_NAME.Text.Trim();
						_institute.InstituteAddress1 = IST_ADDRESS1.Text.Trim();
						_institute.InstituteAddress2 = IST_ADDRESS2.Text.Trim();
						_institute.InstitutePobox = IST_POBOX.Text.Trim();
						_institute.InstitutePostalCode = IST_POSTALCODE.Text.Trim();
						_institute.InstituteTelePhone = IST_TELEPHONE.Text.Trim();
						_institute.InstituteFax = IST_FAX.Text.Trim();
						_institute.InstituteEmail = IST_EMAIL.Text.Trim();
						// An empty address also fails the pattern, so the email field must be
						// filled in before saving.
						if (!IsEmailValid(_institute.InstituteEmail))
							throw new Exception("Please Enter Valid Email");
						_institute.InstituteContactPerson1 = IST_CONTACTPERSON1.Text.Trim();
						_institute.InstituteContactPerson2 = IST_CONTACTPERSON2.Text.Trim();
						_institute.InstituteStatus = status;
						_institute.InstituteUrl = IST_URL.Text.Trim();
						_institute.CityId = CTY_ID.SelectedValue;
						_envelop.SetMaster(_institute);
						iResult = _bl.Edit(_envelop);
						ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();

					}
					else
						throw new Exception("Your are not authorize to update record");
				}
				else
					throw new Exception("No Records to Edit");

			}
			else
			{
				if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "0b05cb55-8619-47ce-ab7f-bb12b32bff74"))
				{
					// The insert runs in a TransactionScope, so GenerateCode and Insert are
					// committed together or not at all.
					using (TransactionScope _Scope = new TransactionScope())
					{
						if (AutoTag == "true")
							_institute.InstituteCode = UXUtilities.GenerateCode("SETUP_INSTITUTE", "IST_CODE");
						else
							_institute.InstituteCode = CodePrefix + IST_CODE.Text.Trim();

						_institute.InstituteName = IST_NAME.Text.Trim();
						_institute.InstituteAddress1 = IST_ADDRESS1.Text.Trim();
						_institute.InstituteAddress2 = IST_ADDRESS2.Text.Trim();
						_institute.InstitutePobox = IST_POBOX.Text.Trim();
						_institute.InstitutePostalCode = IST_POSTALCODE.Text.Trim();
						_institute.InstituteTelePhone = IST_TELEPHONE.Text.Trim();
						_institute.InstituteFax = IST_FAX.Text.Trim();
						_institute.InstituteEmail = IST_EMAIL.Text.Trim();
						if (!IsEmailValid(_institute.InstituteEmail))
							throw new Exception("Please Enter Valid Email");
						_institute.InstituteContactPerson1 = IST_CONTACTPERSON1.Text.Trim();
						_institute.InstituteContactPerson2 = IST_CONTACTPERSON2.Text.Trim();
						_institute.InstituteStatus = status;
						_institute.InstituteUrl = IST_URL.Text.Trim();
						_institute.CityId = CTY_ID.SelectedValue;
						_envelop.SetMaster(_institute);
						iResult = _bl.Insert(_envelop);

						// The scope is completed only when Insert returns a positive result;
						// otherwise it is disposed without Complete, so the work is not committed.
						if (iResult > 0)
						{
							_Scope.Complete();
							_Scope.Dispose();
						}
						_Scope.Dispose();
					}

					ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
				}
				else
					throw new Exception("Your are not authorize to add record");
			}
			// CurrentStatus was set above, so the rebind leaves an empty add form after an insert
			// or refills the form after an edit.
			if (iResult == 1)
			{
				BindData();
				RadGrid1.DataBind();
				if (RadTabStrip1.SelectedIndex == 1)
					if (AutoTag == "true")
						IST_CODE.Text = "Auto";


				imgsuccess.Visible = true;
				imgerror.Visible = false;
				Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
			}
		}

		/// <summary>
		/// Restores the action buttons and rebuilds the menus and groups after each action;
		/// int.Parse throws if M or S is missing from the query string.
		/// </summary>
		private void RefreshUrl()
		{
			UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
			UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
			UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
		}

		/// <summary>
		/// In generated mode the code box is left as it is; the city and status controls are not
		/// cleared.
		/// </summary>
		private void ClearFields()
		{
			if (AutoTag != "true")
				IST_CODE.Text = string.Empty;
			IST_NAME.Text = "";
			IST_ADDRESS1.Text = "";
			IST_ADDRESS2.Text = "";
			IST_POBOX.Text = "";
			IST_POSTALCODE.Text = "";
			IST_TELEPHONE.Text = "";
			IST_FAX.Text = "";
			IST_EMAIL.Text = "";
			IST_CONTACTPERSON1.Text = "";
			IST_CONTACTPERSON2.Text = "";
			IST_URL.Text = "";
		}

		/// <summary>
		/// Fills the form by cell position in the selected grid row, so these indexes must match
		/// the grid's column order: 2 is the id, 3 the full code, 18 ACTUALCODE and 17 the city.
		/// </summary>
		private void ResetForm()
		{
			IST_ID.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
			if (CodePrefixLength != 0)
				IST_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[18].Text;
			else
				IST_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[3].Text;
			IST_NAME.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[4].Text;
			IST_ADDRESS1.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[5].Text;
			IST_ADDRESS2.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[6].Text;
			IST_POBOX.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[7].Text;
			IST_POSTALCODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[8].Text;
			IST_TELEPHONE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[9].Text;
			IST_FAX.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[10].Text;
			IST_EMAIL.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[11].Text;
			IST_CONTACTPERSON1.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[12].Text;
			IST_CONTACTPERSON2.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[13].Text;
			IST_URL.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[16].Text;
			CTY_ID.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[17].Text;
		}
		/// <summary>
		/// Returns the last grid row's id from cell 2 plus one, or 1 for an empty grid; a last id
		/// of 41 gives 42.
		/// </summary>
		private int getmaxid()
		{
			int n = 1;
			if (RadGrid1.Items.Count > 0)
				n = int.Parse(((TableRow)RadGrid1.Items[RadGrid1.Items.Count - 1]).Cells[2].Text) + 1;
			else
				n = 1;

			return n;

		}

		private bool IsEmailValid(string Email)
		{
			string strRegex = "^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$";

			System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);
			if (re.IsMatch(Email))
				return true;
			else
				return false;
		}

		#endregion
	}
}
