<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DocumentUpload" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="Image1" runat="server" />
<asp:Image ID="Image2" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="Add New" OnClick="AddNew_Click" />
<div id="divAllCri" runat="server"><asp:Label ID="lblSearchCriteria" runat="server" /><asp:Label ID="Label4" runat="server" /></div>
Document name <telerik:RadTextBox ID="txtDocName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCategory" runat="server" Text="Category" />
<telerik:RadComboBox ID="ddlCategory" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" Text="Description" />
<telerik:RadTextBox ID="txtDesc" runat="server"></telerik:RadTextBox>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<telerik:RadGrid ID="DLGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="DLGrid_NeedDataSource" OnItemDataBound="DLGrid_ItemDataBound" OnItemCommand="DLGrid_ItemCommand"><Columns>
<telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Open" /><asp:Label ID="lblDocumentID" runat="server" Text='<%# Eval("EDC_ID") %>' Visible="false" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridBoundColumn DataField="EDC_ID" UniqueName="EDC_ID" Display="false" />
<telerik:GridTemplateColumn UniqueName="EDC_NAME" HeaderText="Document"><ItemTemplate><asp:Label ID="lbldoc" runat="server" Text='<%# Eval("EDC_NAME") %>' /> <asp:TextBox ID="tbDoc" runat="server" Text='<%# Eval("EDC_NAME") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="DCT_ID" HeaderText="Category"><ItemTemplate><asp:Label ID="lblDocID" runat="server" Text='<%# Eval("DCT_ID") %>' Visible="false" /><telerik:RadComboBox ID="ddlCatDoc" runat="server" DataSource='<%# ddlDocCategory.Items %>' DataTextField="Text" DataValueField="Value" SelectedValue='<%# Eval("DCT_ID") %>'></telerik:RadComboBox></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="EDC_DESC" HeaderText="Description"><ItemTemplate><asp:Label ID="lblDocDesc" runat="server" Text='<%# Eval("EDC_DESC") %>' /> <asp:TextBox ID="tbDocDesc" runat="server" Text='<%# Eval("EDC_DESC") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="EDC_STATUS" HeaderText="Status"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked='<%# Convert.ToString(Eval("EDC_STATUS")) == "1" %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="EDC_FILENAME" HeaderText="File"><ItemTemplate><asp:Label ID="lblDocementFilename" runat="server" Text='<%# Eval("EDC_FILENAME") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="EDC_FILEEXT" Display="false"><ItemTemplate><asp:Label ID="lblDocementFileext" runat="server" Text='<%# Eval("EDC_FILEEXT") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="EDC_MIMETYPE" Display="false"><ItemTemplate><asp:Label ID="lblDocementFileMIMEType" runat="server" Text='<%# Eval("EDC_MIMETYPE") %>' /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridButtonColumn CommandName="EditDoc" Text="Edit" />
<telerik:GridButtonColumn CommandName="UpdateDoc" Text="Update" />
</Columns></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnUpload" runat="server" Text="Upload" OnClick="btnSave_Click" />
<asp:Label ID="lblDocName" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Document name" />
<asp:TextBox ID="txtDocumentName" runat="server" />
<asp:Label ID="lblDocCategory" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Category" />
<asp:DropDownList ID="ddlDocCategory" runat="server" />
<asp:CheckBox ID="chkStatusOrignal" runat="server" Text="Active" />
<asp:Label ID="lblDesc" runat="server" Text="Description" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="lblUploader" runat="server" Text="File" />
<asp:FileUpload ID="fuDoc" runat="server" />
</asp:Content>
