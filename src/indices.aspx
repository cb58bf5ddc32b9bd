<%@ Page Language="C#" CodeFile="indices.aspx.cs" Inherits="management_indices" %>
<html>
<head>
    <script type="text/javascript">
        function SignOff() { window.location = 'Login.aspx'; }
        function height() { if (window.frameElement) window.frameElement.height = document.body.scrollHeight; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="dsIndices" runat="server" ConnectionString="<%$ AppSettings:DBConnectionDefault %>" ProviderName="MySqlConnector"
            SelectCommand="select ind_id, ind_name, ind_exchange from tbl_master_indices order by ind_name"
            InsertCommand="insert into tbl_master_indices (ind_name, ind_exchange) values (@ind_name, @ind_exchange)"
            UpdateCommand="update tbl_master_indices set ind_name=@ind_name, ind_exchange=@ind_exchange where ind_id=@ind_id"
            DeleteCommand="delete from tbl_master_indices where ind_id=@ind_id" />
        <asp:Button ID="btnShowFilter" Text="Search" OnClick="btnSearch" runat="server" />
        <a href="javascript:IndicesGrid.PerformCallback('All')">All Records</a>
        <asp:DropDownList ID="cmbExport" AutoPostBack="true" OnSelectedIndexChanged="cmbExport_SelectedIndexChanged" runat="server">
            <asp:ListItem Value="0" Text="Export" />
            <asp:ListItem Value="1" Text="PDF" />
            <asp:ListItem Value="2" Text="XLS" />
            <asp:ListItem Value="3" Text="RTF" />
            <asp:ListItem Value="4" Text="CSV" />
        </asp:DropDownList>
        <dxwgv:ASPxGridView ID="IndicesGrid" ClientInstanceName="IndicesGrid" DataSourceID="dsIndices" KeyFieldName="ind_id" runat="server"
            OnHtmlRowCreated="IndicesGrid_HtmlRowCreated" OnHtmlEditFormCreated="IndicesGrid_HtmlEditFormCreated" OnCustomCallback="IndicesGrid_CustomCallback">
            <Columns>
                <dxwgv:GridViewDataTextColumn FieldName="ind_id" Visible="false" />
                <dxwgv:GridViewDataTextColumn FieldName="ind_name" Caption="Index Name" />
                <dxwgv:GridViewDataTextColumn FieldName="ind_exchange" Caption="Exchange" />
                <dxwgv:GridViewCommandColumn />
            </Columns>
            <Templates>
                <EditForm>
                    <dxwgv:ASPxGridViewTemplateReplacement ReplacementType="EditFormEditors" runat="server" />
                    <dxwgv:ASPxGridViewTemplateReplacement ID="UpdateButton" ReplacementType="EditFormUpdateButton" runat="server" />
                    <dxwgv:ASPxGridViewTemplateReplacement ReplacementType="EditFormCancelButton" runat="server" />
                </EditForm>
            </Templates>
        </dxwgv:ASPxGridView>
        <dxwgv:ASPxGridViewExporter ID="exporter" GridViewID="IndicesGrid" runat="server" />
    </form>
</body>
</html>
