<%@ Page Language="C#" CodeFile="cdslCMDetails.aspx.cs" Inherits="management_cdslCMDetails" %>
<html>
<head>
    <script type="text/javascript">
        function SignOff() { window.location = 'Login.aspx'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="dsCM" runat="server" ConnectionString="<%$ AppSettings:DBConnectionDefault %>" ProviderName="MySqlConnector"
            SelectCommand="select cdslcm_name, cdslcm_address from tbl_master_cdslClearingMember where cdslcm_id=@id">
            <SelectParameters><asp:QueryStringParameter Name="id" QueryStringField="id" /></SelectParameters>
        </asp:SqlDataSource>
        <asp:FormView ID="fvCM" DataSourceID="dsCM" runat="server">
            <ItemTemplate>
                Name: <%# Eval("cdslcm_name") %><br />
                Address: <%# Eval("cdslcm_address") %>
            </ItemTemplate>
        </asp:FormView>
    </form>
</body>
</html>
