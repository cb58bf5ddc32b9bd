<%@ Page Language="C#" CodeFile="FrmCDSL_ShowClientHolding_popup.aspx.cs" Inherits="management_FrmCDSL_ShowClientHolding_popup" %>
<html>
<head>
    <script type="text/javascript">
        function PageLoad() { User(document.getElementById('rbClientUser').checked ? 'User' : 'NoUser'); }
        function User(obj) { document.getElementById('divUser').style.display = obj == 'User' ? '' : 'none'; }
        function Done() {
            var chosen = [], options = document.getElementById('lstUsers').options;
            for (var i = 0; i < options.length; i++) if (options[i].selected) chosen.push(options[i].value + ';' + options[i].text);
            CallServer1('User~' + chosen.join(','), '');
        }
        function ReceiveSvrData(result, context) { document.getElementById('spanUsers').innerHTML = result.split('~')[1]; }
        function ForFilterOff() { User('NoUser'); }
        function MailsendT() { alert('Mail sent.'); }
        function MailsendF() { alert('Mail not sent.'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdnBenAccNo" runat="server" />
        <a href="javascript:grid.PerformCallback('s')">Show Filter</a>
        <a href="javascript:grid.PerformCallback('All')">All Records</a>
        <asp:DropDownList ID="ddlExport" AutoPostBack="true" OnSelectedIndexChanged="ddlExport_SelectedIndexChanged1" runat="server">
            <asp:ListItem Value="Ex" Text="Export" />
            <asp:ListItem Value="E" Text="Excel" />
            <asp:ListItem Value="P" Text="PDF" />
            <asp:ListItem Value="PM" Text="PDF page per row" />
        </asp:DropDownList>
        <dxwgv:ASPxGridView ID="gridHolding" ClientInstanceName="grid" OnCustomCallback="gridHolding_CustomCallback" runat="server" />
        <asp:RadioButton ID="rbOnlyClient" GroupName="SendTo" Text="Only Client" runat="server" />
        <asp:RadioButton ID="rbRspctvClient" GroupName="SendTo" Text="Respective Client" runat="server" />
        <asp:RadioButton ID="rbClientUser" GroupName="SendTo" Text="Selected User" runat="server" />
        <div id="divUser">
            <asp:SqlDataSource ID="dsUsers" runat="server" ConnectionString="<%$ AppSettings:DBConnectionDefault %>" ProviderName="MySqlConnector"
                SelectCommand="select u.user_name, e.eml_email from tbl_master_user u join tbl_master_email e on e.eml_cntId=u.user_contactId" />
            <asp:ListBox ID="lstUsers" SelectionMode="Multiple" DataSourceID="dsUsers" DataTextField="user_name" DataValueField="eml_email" runat="server" />
            <a href="javascript:Done()">Done</a>
            <span id="spanUsers"></span>
        </div>
        <asp:Button ID="Button1" Text="Send" OnClick="Button1_Click" runat="server" />
        <asp:Button ID="btnhide" OnClick="btnhide_Click" style="display: none" runat="server" />
    </form>
</body>
</html>
