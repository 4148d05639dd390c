<%@ Page Language="C#" %>
<%-- Stand-in for the company's sign-in service, which is not part of this module: it signs in the
     user id typed here with Forms authentication, so that User.Identity.Name is that id. --%>
<script runat="server">
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        FormsAuthentication.SetAuthCookie(txtUserID.Text.Trim(), false);
        Response.Redirect("~/Module/FixedAssets/Default.aspx");
    }
</script>
<html>
<head runat="server"><title>登录</title></head>
<body>
    <form id="form1" runat="server">
        用户：<asp:TextBox ID="txtUserID" runat="server"></asp:TextBox>
        <asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
    </form>
</body>
</html>
