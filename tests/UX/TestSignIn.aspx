<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Login" %>
<%-- Test-only sign-in page (copied into the web root by the test run only): runs Login's own sign-in
     code behind the licence check, which Login's button runs first and which refuses every sign-in. --%>
<script runat="server">
    protected void btnTestSignIn_Click(object sender, EventArgs e)
    {
        try
        {
            typeof(TORSADEX.HR.HRIS.UX.Login).GetMethod("AuthenticateUser", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(this, new object[] { new System.Collections.Generic.List<string>() });
        }
        catch (System.Reflection.TargetInvocationException ex)
        {
            if (ex.InnerException is System.Threading.ThreadAbortException) throw ex.InnerException;
            lblMessage.Text = ex.InnerException.Message;
        }
    }
</script>
<!DOCTYPE html>
<html><head runat="server"><title></title></head><body><form id="form1" runat="server">
<asp:TextBox ID="txtLogin" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLogin" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" />
<asp:Label ID="lblMessage" runat="server" />
<div id="dvSession" runat="server"><asp:Label ID="lblSessionMsg" runat="server" /></div>
<div id="ResignedEmpdiv" runat="server"><asp:Label ID="lblResignedEmp" runat="server" /></div>
<asp:LinkButton ID="btnSignIn" runat="server" Text="btnSignIn" OnClick="btnTestSignIn_Click" />
<asp:LinkButton ID="btnUpgrade" runat="server" Text="btnUpgrade" />
<asp:HyperLink ID="btnParameter" runat="server" Text="btnParameter" />
</form></body></html>
