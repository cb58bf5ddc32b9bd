<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="management_Login" %>
<html>
<body>
    <form id="form1" runat="server">
        Login Id: <asp:TextBox ID="txtLoginId" runat="server" />
        Password: <asp:TextBox ID="txtPassword" TextMode="Password" runat="server" />
        <asp:Button ID="btnLogin" Text="Sign In" OnClick="btnLogin_Click" runat="server" />
        <asp:Label ID="lblMessage" runat="server" />
    </form>
</body>
</html>
