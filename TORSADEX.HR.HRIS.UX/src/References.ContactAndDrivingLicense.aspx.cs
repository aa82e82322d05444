/*
 * Handles row commands for the contact-person grid and fills the driving-licence grid's row and
 * footer controls as they bind. Contact rows are edited in place: "EditCont" and "CancelCont" swap
 * each row's read-only labels for its text boxes and back, with no server call. "UpdateCont",
 * "DeleteCont" and "AddNew" each build an EmployeeContactPersonSchema, wrap it with SetMaster in
 * an Envelope and pass it to the employee business object. A result of 1 reloads the grid through
 * EmployeeContactPerson and shows a success message. Every handled path registers the client call
 * "$.hideprogress();", and the success and error images are toggled together with lblMessage.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
	public partial class References : BaseClass
	{
		
		/// <summary>
		/// Dispatches on the command name. Only "CancelCont" is tested apart from the else-chain,
		/// so "UpdateCont", "DeleteCont" and "AddNew" are checked only when the command is not
		/// "CancelCont".
		/// </summary>
		protected void RadGridCont_ItemCommand ( object source , Telerik.Web.UI.GridCommandEventArgs e )
		{
			if ( e.CommandName.Equals ( "EditCont" ))
			{
				GridEditableItem eitem;
				// GridDataItem derives from GridEditableItem, so the inner cast only checks the
				// item type. A header or footer item would throw InvalidCastException here,
				// outside any try.
				eitem = ( ( GridEditableItem ) ( ( GridDataItem ) ( e.Item ) ) );
				ImageButton _Update;
				ImageButton _Cancel;
				ImageButton _Edit;
				ImageButton _Delete;
				Label _SeqNo;
				Label _Name;
				RadTextBox _newName;
				Label _CellNo;
				RadTextBox _newCellNo;
				Label _Address;
				RadTextBox _newAddress;
				TextBox _newSecNo;
				Label _SecNo;
				TextBox _newRelationShip;
				Label _RelationShip;
				_Update = ( ( ImageButton ) ( eitem [ "Action" ].FindControl ( "lnkUpdateCont" ) ) );
				_Cancel = ( ( ImageButton ) ( eitem [ "Action" ].FindControl ( "lnkCancelCont" ) ) );
				_Edit = ( ( ImageButton ) ( eitem [ "Action" ].FindControl ( "lnkEditCont" ) ) );
				_Delete = ( ( ImageButton ) ( eitem [ "Action" ].FindControl ( "lnkDeleteCont" ) ) );
				// The sequence label is looked up but never hidden, so it stays visible while the
				// row is in edit mode. Update later reads its text as the key of the row being
				// changed.
				_SeqNo = ( ( Label ) ( eitem [ "ECP_SEQUENCENO" ].FindControl ( "lblContSeqNo" ) ) );
				_Name = ( ( Label ) ( eitem [ "ECP_NAME" ].FindControl ( "lblContName" ) ) );
				_newName = ( ( RadTextBox ) ( eitem [ "ECP_NAME" ].FindControl ( "txtEditContName" ) ) );
				_CellNo = ( ( Label ) ( eitem [ "ECP_CELLNO" ].FindControl ( "lblContCell" ) ) );
				_newCellNo = ( ( RadTextBox ) ( eitem [ "ECP_CELLNO" ].FindControl ( "txtEditContCell" ) ) );
				_Address = ( ( Label ) ( eitem [ "ECP_ADDRESS" ].FindControl ( "lblContAdd" ) ) );
				_newAddress = ( ( RadTextBox ) ( eitem [ "ECP_ADDRESS" ].FindControl ( "txtEditContAdd" ) ) );
				_newSecNo = ( ( TextBox ) ( eitem [ "ECP_SECONDARY_NO" ].FindControl ( "txtEditSecondryNo" ) ) );
				_SecNo = ( ( Label ) ( eitem [ "ECP_SECONDARY_NO" ].FindControl ( "lblSecondryNo" ) ) );
				_newRelationShip = ( ( TextBox ) ( eitem [ "ECP_RELATIONSHIP" ].FindControl ( "txtEditRelationShip" ) ) );
				_RelationShip = ( ( Label ) ( eitem [ "ECP_RELATIONSHIP" ].FindControl ( "lblRelationShip" ) ) );
				// Edit mode hides the Edit/Delete buttons and the display labels, then shows
				// Update/Cancel and the five editors. Cancel below sets exactly the opposite
				// state.
				_Edit.Visible = false;
				_Delete.Visible = false;
				_Name.Visible = false;
				_CellNo.Visible = false;
				_Address.Visible = false;
				_RelationShip.Visible = false;
				_SecNo.Visible = false;
				_Update.Visible = true;
				_Cancel.Visible = true;
				_newName.Visible = true;
				_newCellNo.Visible = true;
				_newAddress.Visible = true;
				_newRelationShip.Visible = true;
				_newSecNo.Visible = true;
				// ScriptManager emits a block only once per page for the same type and key, so the
				// repeated registrations in this class add "$.hideprogress();" at most once per
				// response.
				ScriptManager.RegisterClientScriptBlock ( this.Page , typeof ( Page ) , "closeRemoveToolTip" , "$.hideprogress();" , true );
			}
			
			if ( e.CommandName.Equals ( "CancelCont" ))
			{
				GridEditableItem eitem;
				eitem = ( ( GridEditableItem ) ( ( GridDataItem ) ( e.Item ) ) );
				ImageButton _Update;
				ImageButton _Cancel;
				ImageButton _Edit;
				ImageButton _Delete;
				Label _SeqNo;
				Label _Name;
				RadTextBox _newName;
				Label _CellNo;
				RadTextBox _newCellNo;
				Label _Address;
				RadTextBox _newAddress;
				TextBox _newSecNo;
				Label _SecNo;
				TextBox _newRelationShip;
				Label _RelationShip;
				_Update = ( ( ImageButton ) ( eitem [ "Action" ].FindControl ( "lnkUpdateCont" ) ) );
				_Cancel = ( ( ImageButton ) ( eitem [ "Action" ].FindControl ( "lnkCancelCont" ) ) );
				_Edit = ( ( ImageButton ) ( eitem [ "Action" ].FindControl ( "lnkEditCont" ) ) );
				_Delete = ( ( ImageButton ) ( eitem [ "Action" ].FindControl ( "lnkDeleteCont" ) ) );
				_SeqNo = ( ( Label ) ( eitem [ "ECP_SEQUENCENO" ].FindControl ( "lblContSeqNo" ) ) );
				_Name = ( ( Label ) ( eitem [ "ECP_NAME" ].FindControl ( "lblContName" ) ) );
				_newName = ( ( RadTextBox ) ( eitem [ "ECP_NAME" ].FindControl ( "txtEditContName" ) ) );
				_CellNo = ( ( Label ) ( eitem [ "ECP_CELLNO" ].FindControl ( "lblContCell" ) ) );
				_newCellNo = ( ( RadTextBox ) ( eitem [ "ECP_CELLNO" ].FindControl ( "txtEditContCell" ) ) );
				_Address = ( ( Label ) ( eitem [ "ECP_ADDRESS" ].FindControl ( "lblContAdd" ) ) );
				_newAddress = ( ( RadTextBox ) ( eitem [ "ECP_ADDRESS" ].FindControl ( "txtEditContAdd" ) ) );
				_newSecNo = ( ( TextBox ) ( eitem [ "ECP_SECONDARY_NO" ].FindControl ( "txtEditSecondryNo" ) ) );
				_SecNo = ( ( Label ) ( eitem [ "ECP_SECONDARY_NO" ].FindControl ( "lblSecondryNo" ) ) );
				_newRelationShip = ( ( TextBox ) ( eitem [ "ECP_RELATIONSHIP" ].FindControl ( "txtEditRelationShip" ) ) );
				_RelationShip = ( ( Label ) ( eitem [ "ECP_RELATIONSHIP" ].FindControl ( "lblRelationShip" ) ) );
				// Only visibility is restored; text typed into the editors is not reset, and the
				// labels keep the values they were bound with.
				_Edit.Visible = true;
				_Delete.Visible = true;
				_Name.Visible = true;
				_CellNo.Visible = true;
				_Address.Visible = true;
				_RelationShip.Visible = true;
				_SecNo.Visible = true;
				_Update.Visible = false;
				_Cancel.Visible = false;
				_newName.Visible = false;
				_newCellNo.Visible = false;
				_newAddress.Visible = false;
				_newSecNo.Visible = false;
				_newRelationShip.Visible = false;
				ScriptManager.RegisterClientScriptBlock ( this.Page , typeof ( Page ) , "closeRemoveToolTip" , "$.hideprogress();" , true );
			}
			
			else
			{
				if ( e.CommandName.Equals ( "UpdateCont" ))
				{
					GridEditableItem eitem;
					eitem = ( ( GridEditableItem ) ( ( GridDataItem ) ( e.Item ) ) );
					Label _SeqNo;
					Label _Name;
					RadTextBox _newName;
					Label _CellNo;
					RadTextBox _newCellNo;
					Label _Address;
					RadTextBox _newAddress;
					TextBox _newSecNo;
					TextBox _newRelationShip;
					_SeqNo = ( ( Label ) ( eitem [ "ECP_SEQUENCENO" ].FindControl ( "lblContSeqNo" ) ) );
					_Name = ( ( Label ) ( eitem [ "ECP_NAME" ].FindControl ( "lblContName" ) ) );
					_newName = ( ( RadTextBox ) ( eitem [ "ECP_NAME" ].FindControl ( "txtEditContName" ) ) );
					_CellNo = ( ( Label ) ( eitem [ "ECP_CELLNO" ].FindControl ( "lblContCell" ) ) );
					_newCellNo = ( ( RadTextBox ) ( eitem [ "ECP_CELLNO" ].FindControl ( "txtEditContCell" ) ) );
					_Address = ( ( Label ) ( eitem [ "ECP_ADDRESS" ].FindControl ( "lblContAdd" ) ) );
					_newAddress = ( ( RadTextBox ) ( eitem [ "ECP_ADDRESS" ].FindControl ( "txtEditContAdd" ) ) );
					_newSecNo = ( ( TextBox ) ( eitem [ "ECP_SECONDARY_NO" ].FindControl ( "txtEditSecondryNo" ) ) );
					_newRelationShip = ( ( TextBox ) ( eitem [ "ECP_RELATIONSHIP" ].FindControl ( "txtEditRelationShip" ) ) );
					// Everything that can fail, including parsing the sequence label, runs inside
					// the try. A non-numeric label makes Convert.ToInt32 throw, and that is
					// reported through the catch.
					try
					{
						IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee ( );
						IEnvelope objIEnvelope = new Envelope ( );
						EmployeeContactPersonSchema objEmployeeSchema = new EmployeeContactPersonSchema ( );
						int _value = 0;
						// The employee id comes from the page's lblEmp_Id label, not from the grid
						// row. All five editable fields are sent, even ones the user did not
						// change.
						objEmployeeSchema.EmployeeID = lblEmp_Id.Text;
						objEmployeeSchema.SequenceNumber = Convert.ToInt32 ( _SeqNo.Text );
						objEmployeeSchema.Name = _newName.Text;
						objEmployeeSchema.CellNumber = _newCellNo.Text;
						objEmployeeSchema.Address = _newAddress.Text;
						objEmployeeSchema.SecondryNo = _newSecNo.Text;
						objEmployeeSchema.RelationShip = _newRelationShip.Text;
						objIEnvelope.SetMaster ( objEmployeeSchema );
						_value = objBLEmployee.EditContactPerson ( objIEnvelope );
						// Only a result of 1 refreshes the grid and shows a message. Any other
						// value leaves the grid, the message and the progress indicator as they
						// were.
						if ( _value == 1 )
						{
							// EmployeeContactPerson is called with the current employee id before
							// DataBind, so the grid rebinds against the reloaded rows.
							EmployeeContactPerson ( lblEmp_Id.Text );
							RadGridCont.DataBind ( );
							imgsuccess.Visible = true;
							imgerror.Visible = false;
							Utilities.SetMessage ( lblMessage , "Record Updated Successfully" , MessageType.Success );
							ScriptManager.RegisterClientScriptBlock ( this.Page , typeof ( Page ) , "closeRemoveToolTip" , "$.hideprogress();" , true );
						}
					}
					catch ( Exception ex )
					{
						imgsuccess.Visible = false;
						imgerror.Visible = true;
						// GetExceptionMessage maps the raw exception text. When it returns null,
						// the raw text is shown unchanged.
						string message = Utilities.GetExceptionMessage ( ex.Message );
						if ( message != null )
							Utilities.SetMessage ( lblMessage , message , MessageType.Error );
						else
							Utilities.SetMessage ( lblMessage , ex.Message , MessageType.Error );
						ScriptManager.RegisterClientScriptBlock ( this.Page , typeof ( Page ) , "closeRemoveToolTip" , "$.hideprogress();" , true );
					}
				}
				else
				{
					if ( e.CommandName.Equals ( "DeleteCont" ))
					{
						GridDataItem dataItem = ( GridDataItem ) e.Item;
						string sequenceNumber;
						// Delete takes both the employee id and the sequence number from the
						// grid's DataKeyValues for this row index, so those key names must be
						// declared as data keys on the table view. These lookups run before the
						// try, and failures here are not caught.
						string refCode = dataItem.OwnerTableView.DataKeyValues [ dataItem.ItemIndex ] [ "EMP_ID" ].ToString ( );
						sequenceNumber = dataItem.OwnerTableView.DataKeyValues [ dataItem.ItemIndex ] [ "ECP_SEQUENCENO" ].ToString ( );
						IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee ( );
						IEnvelope objIEnvelope = new Envelope ( );
						EmployeeContactPersonSchema objEmployeeSchema = new EmployeeContactPersonSchema ( );
						try
						{
							objEmployeeSchema.EmployeeID = refCode;
							// An empty sequence key leaves SequenceNumber at its default value
							// instead of failing to parse.
							if ( sequenceNumber != string.Empty )
								objEmployeeSchema.SequenceNumber = Convert.ToInt32 ( sequenceNumber );
							objIEnvelope.SetMaster ( objEmployeeSchema );
							int _value = objBLEmployee.RemoveContactPerson ( objIEnvelope );
							if ( _value == 1 )
							{
								imgsuccess.Visible = true;
								imgerror.Visible = false;
								// The grid reloads for the page's employee (lblEmp_Id), while the
								// delete itself used the row's EMP_ID key.
								EmployeeContactPerson ( lblEmp_Id.Text );
								RadGridCont.DataBind ( );
								Utilities.SetMessage ( lblMessage , "Record Deleted Successfully" , MessageType.Success );
								ScriptManager.RegisterClientScriptBlock ( this.Page , typeof ( Page ) , "closeRemoveToolTip" , "$.hideprogress();" , true );
							}
						}
						catch ( Exception ex )
						{
							imgsuccess.Visible = false;
							imgerror.Visible = true;
							string message = Utilities.GetExceptionMessage ( ex.Message );
							if ( message != null )
								Utilities.SetMessage ( lblMessage , message , MessageType.Error );
							else
								Utilities.SetMessage ( lblMessage , ex.Message , MessageType.Error );
							ScriptManager.RegisterClientScriptBlock ( this.Page , typeof ( Page ) , "closeRemoveToolTip" , "$.hideprogress();" , true );
						}
					}
					else
					{
						if ( e.CommandName.Equals ( "AddNew" ))
						{
							try
							{
								IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee ( );
								IEnvelope objIEnvelope = new Envelope ( );
								EmployeeContactPersonSchema objEmployeeSchema = new EmployeeContactPersonSchema ( );
								int _value = 0;
								// "AddNew" is raised from the footer row, so the new values are
								// read from the footer's add controls. Casting any other item type
								// throws, and the catch reports it.
								GridFooterItem footerItem = ( GridFooterItem ) e.Item;
								RadTextBox txtName = ( RadTextBox ) footerItem [ "ECP_NAME" ].FindControl ( "txtAddContName" );
								RadTextBox txtCellNo = ( RadTextBox ) footerItem [ "ECP_CELLNO" ].FindControl ( "txtAddContCell" );
								RadTextBox txtAddress = ( RadTextBox ) footerItem [ "ECP_ADDRESS" ].FindControl ( "txtAddContAdd" );
								TextBox txtSecNo = ( TextBox ) footerItem [ "ECP_SECONDARY_NO" ].FindControl ( "txtAddSecondryNo" );
								TextBox txtRelation = ( TextBox ) footerItem [ "ECP_RELATIONSHIP" ].FindControl ( "txtAddRelation" );
								objEmployeeSchema.EmployeeID = lblEmp_Id.Text;
								// The new row's sequence number is requested from the business
								// object before the insert. For example, if it returns 4, the
								// schema is inserted as sequence 4 for this employee.
								objEmployeeSchema.SequenceNumber = objBLEmployee.GetNextEmployeeContactPersonId ( lblEmp_Id.Text );
								objEmployeeSchema.Name = txtName.Text;
								objEmployeeSchema.CellNumber = txtCellNo.Text;
								objEmployeeSchema.Address = txtAddress.Text;
								objEmployeeSchema.SecondryNo = txtSecNo.Text;
								objEmployeeSchema.RelationShip = txtRelation.Text;
								objIEnvelope.SetMaster ( objEmployeeSchema );
								_value = objBLEmployee.InsertContactPerson ( objIEnvelope );
								if ( _value == 1 )
								{
									EmployeeContactPerson ( lblEmp_Id.Text );
									RadGridCont.DataBind ( );
									imgsuccess.Visible = true;
									imgerror.Visible = false;
									Utilities.SetMessage ( lblMessage , "Record Saved Successfully" , MessageType.Success );
									ScriptManager.RegisterClientScriptBlock ( this.Page , typeof ( Page ) , "closeRemoveToolTip" , "$.hideprogress();" , true );
								}
							}
							catch ( Exception ex )
							{
								imgsuccess.Visible = false;
								imgerror.Visible = true;
								string message = Utilities.GetExceptionMessage ( ex.Message );
								if ( message != null )
									Utilities.SetMessage ( lblMessage , message , MessageType.Error );
								else
									Utilities.SetMessage ( lblMessage , ex.Message , MessageType.Error );
								ScriptManager.RegisterClientScriptBlock ( this.Page , typeof ( Page ) , "closeRemoveToolTip" , "$.hideprogress();" , true );
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Prepares each driving-licence row's edit controls and the footer's add country list from
		/// the bound data. Items in edit mode, and item types other than data and footer rows, are
		/// skipped.
		/// </summary>
		protected void RadGridDriv_ItemDataBound ( object sender , GridItemEventArgs e )
		{
			if ( e.Item is GridDataItem && !e.Item.IsInEditMode )
			{
				IBLOperations objBLCountry = SetupBLFactory.GetCountry ( );
				// The full country list is fetched again for every data row bound, so one grid
				// bind makes one GetAll call per row plus one for the footer. RecordStatus.All is
				// passed as the filter.
				DataSet dsCountryList = ( ( DataSet ) ( objBLCountry.GetAll ( RecordStatus.All ).GetMaster ( ) ) );
				// When no countries come back, the combo gets no items at all, not even the
				// "Please Select" entry.
				if ( dsCountryList.Tables [ 0 ].Rows.Count > 0 )
				{
					RadComboBoxItem selected = new RadComboBoxItem ( );
					// The placeholder uses value "0", which the matching loop below skips so it is
					// never chosen as the row's country.
					selected.Value = "0";
					selected.Text = "Please Select";
					GridDataItem item = ( GridDataItem ) e.Item;
					RadComboBox ddlEditCountry = ( ( RadComboBox ) ( item [ "CON_TITLE" ].FindControl ( "ddlEditCountry" ) ) );
					if ( ddlEditCountry != null )
					{
						ddlEditCountry.Items.Add ( selected );
						foreach ( DataRow drCountry in dsCountryList.Tables [ 0 ].Rows )
						{
							RadComboBoxItem newItem = new RadComboBoxItem ( );
							newItem.Value = drCountry [ "CON_ID" ].ToString ( );
							newItem.Text = drCountry [ "CON_TITLE" ].ToString ( );
							ddlEditCountry.Items.Add ( newItem );
						}
						// The row's country is taken from the CON_ID data key, not from the
						// displayed title.
						string refCountryId = ( ( GridDataItem ) ( e.Item ) ).OwnerTableView.DataKeyValues [ e.Item.ItemIndex ] [ "CON_ID" ].ToString ( );
						foreach ( RadComboBoxItem item1 in ddlEditCountry.Items )
						{
							if ( item1.Value == "0" )
								continue;
							else
								if ( item1.Value.Split ( ',' ) [ 0 ].Equals ( refCountryId ))
							{
								item1.Selected = true;
								break;
							}
						}
					}
				}
				GridDataItem items = ( GridDataItem ) e.Item;
				RadComboBox ddlDrivType = ( ( RadComboBox ) ( items [ "EDL_TYPE" ].FindControl ( "ddlEditDLType" ) ) );
				Label lblDLType = ( ( Label ) ( items [ "EDL_TYPE" ].FindControl ( "lblDLType" ) ) );
				// The licence type is matched by position, so the combo's items must be ordered
				// with HTV at index 1 and LTV at index 2. Any other label text, including empty,
				// selects index 0.
				if ( lblDLType.Text.Equals ( "HTV" ))
					ddlDrivType.SelectedIndex = 1;
				else
					if ( lblDLType.Text.Equals ( "LTV" ))
					ddlDrivType.SelectedIndex = 2;
				else
					ddlDrivType.SelectedIndex = 0;
				// The hidden date labels hold the row's dates as text. Convert.ToDateTime parses
				// them with the current culture and throws on text it cannot read.
				Label lblIssueDate = ( Label ) items [ "EDL_ISSUEDATE" ].FindControl ( "hDrivIssueDate" );
				RadDatePicker txtIssueDateEdit = ( RadDatePicker ) items [ "EDL_ISSUEDATE" ].FindControl ( "txtIssueDateEdit" );
				if ( lblIssueDate.Text != string.Empty )
					txtIssueDateEdit.SelectedDate = Convert.ToDateTime ( lblIssueDate.Text );
				Label lblExpiryDate = ( Label ) items [ "EDL_EXPIRYDATE" ].FindControl ( "hDrivExpiryDate" );
				RadDatePicker txtExpiryDateEdit = ( RadDatePicker ) items [ "EDL_EXPIRYDATE" ].FindControl ( "txtExpiryDateEdit" );
				// An empty expiry label leaves the picker with no selected date, and the issue
				// date is handled the same way.
				if ( lblExpiryDate.Text != string.Empty && lblExpiryDate.Text != null )
					txtExpiryDateEdit.SelectedDate = Convert.ToDateTime ( lblExpiryDate.Text );
			}
			// The footer's add combo gets the same "Please Select" entry plus country list as the
			// rows, but nothing is preselected.
			if ( e.Item is GridFooterItem && !e.Item.IsInEditMode )
			{
				IBLOperations objBLCountry = SetupBLFactory.GetCountry ( );
				DataSet dsCountryList = ( ( DataSet ) ( objBLCountry.GetAll ( RecordStatus.All ).GetMaster ( ) ) );
				if ( dsCountryList.Tables [ 0 ].Rows.Count > 0 )
				{
					RadComboBoxItem selected = new RadComboBoxItem ( );
					selected.Value = "0";
					selected.Text = "Please Select";
					GridFooterItem footerItem = ( GridFooterItem ) e.Item;
					RadComboBox ddlCountry = ( RadComboBox ) footerItem [ "CON_TITLE" ].FindControl ( "ddlAddCountry" );
					if ( ddlCountry != null )
					{
						ddlCountry.Items.Add ( selected );
						foreach ( DataRow drCountry in dsCountryList.Tables [ 0 ].Rows )
						{
							RadComboBoxItem newItem = new RadComboBoxItem ( );
							newItem.Value = drCountry [ "CON_ID" ].ToString ( );
							newItem.Text = drCountry [ "CON_TITLE" ].ToString ( );
							ddlCountry.Items.Add ( newItem );
						}
					}
				}
			}
		}
	}
}
