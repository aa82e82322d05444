<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ImportPageCandidate1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="img1" runat="server" />
<asp:LinkButton ID="Button1" runat="server" Text="Preview" OnClick="Button1_Click" />
<img id="img2" runat="server" />
<asp:LinkButton ID="Button2" runat="server" Text="Back to candidates" OnClick="Button2_Click" />
<asp:Label ID="lblFile" runat="server" Text="Workbook (.xls, .xlsx)" AssociatedControlID="FileUpload1" />
<asp:FileUpload ID="FileUpload1" runat="server" />
<asp:Button ID="UploadButton" runat="server" Text="Import" OnClick="UploadButton_Click" />
<asp:Label ID="UploadStatusLabel" runat="server" />
<asp:GridView ID="CandidateGrid" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" OnItemCommand="RadGrid1_ItemCommand"></telerik:RadGrid>
</asp:Content>
