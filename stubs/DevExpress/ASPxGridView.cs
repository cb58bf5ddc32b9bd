// Stand-in for DevExpress's grid and exporter: only what this site's pages use.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView.Rendering;
using DevExpress.XtraPrinting;

namespace DevExpress.Web.ASPxGridView;

public enum GridViewRowType { Data }

public class GridViewColumn { public bool Visible { get; set; } = true; }
public class GridViewCommandColumn : GridViewColumn { }
public class GridViewDataTextColumn : GridViewColumn
{
    public string FieldName { get; set; }
    public string Caption { get; set; }
}

public class GridViewSettings { public bool ShowFilterRow { get; set; } }

public class GridViewTemplates { public ITemplate EditForm { get; set; } }

public class ASPxGridViewCustomCallbackEventArgs : EventArgs { public string Parameters { get; set; } }
public class ASPxGridViewEditFormEventArgs : EventArgs { }
public class ASPxGridViewTableRowEventArgs : EventArgs
{
    public GridViewRowType RowType { get; set; }
    public TableRow Row { get; set; }
}

[ParseChildren(true)]
public class ASPxGridView : WebControl, IPostBackEventHandler, INamingContainer
{
    DataRowView editRow;

    public List<GridViewColumn> Columns { get; } = new List<GridViewColumn>();
    public GridViewTemplates Templates { get; } = new GridViewTemplates();
    public GridViewSettings Settings { get; } = new GridViewSettings();
    public string KeyFieldName { get; set; }
    public string ClientInstanceName { get; set; }
    public string DataSourceID { get; set; }
    public object DataSource { get; set; }
    public string FilterExpression { get => (string)ViewState["FilterExpression"] ?? ""; set => ViewState["FilterExpression"] = value; }
    // The edited row's key; "" for a new row, null for none.
    string EditingKey { get => (string)ViewState["EditingKey"]; set => ViewState["EditingKey"] = value; }
    public bool IsNewRowEditing => EditingKey == "";

    public event EventHandler<ASPxGridViewCustomCallbackEventArgs> CustomCallback;
    public event EventHandler<ASPxGridViewTableRowEventArgs> HtmlRowCreated;
    public event EventHandler<ASPxGridViewEditFormEventArgs> HtmlEditFormCreated;

    IEnumerable<GridViewDataTextColumn> DataColumns => Columns.OfType<GridViewDataTextColumn>().Where(c => c.Visible);
    SqlDataSource Source => (SqlDataSource)NamingContainer.FindControl(DataSourceID);
    DataSourceView View => ((IDataSource)Source).GetView("");

    // Without declared columns, a column for each field.
    public override void DataBind()
    {
        base.DataBind();
        if (Columns.Count == 0)
            foreach (DataColumn column in ((DataTable)DataSource).Columns) Columns.Add(new GridViewDataTextColumn { FieldName = column.ColumnName, Caption = column.ColumnName });
    }

    DataView Rows() => new DataView(DataSource as DataTable ?? ((DataView)Source.Select(DataSourceSelectArguments.Empty)).ToTable(), FilterExpression, "", DataViewRowState.CurrentRows);

    internal List<string[]> ExportRows() =>
        Rows().Cast<DataRowView>().Select(row => DataColumns.Select(c => row[c.FieldName].ToString()).ToArray()).Prepend(DataColumns.Select(c => c.Caption).ToArray()).ToList();

    string InputName(string kind, GridViewDataTextColumn column) => UniqueID + "$" + kind + "$" + column.FieldName;

    /// <summary>
    /// This stub sends every grid command as a full page postback, whereas the real ASPxGridView
    /// sends these as callbacks without reloading the page.
    /// </summary>
    string PostBack(string argument)
    {
        Page.ClientScript.GetPostBackEventReference(this, "");
        return "__doPostBack('" + UniqueID + "'," + argument + ")";
    }

    Control Link(string text, string argument) => new InternalHyperLink { Text = text, NavigateUrl = "javascript:" + PostBack("'" + argument + "'") };

    public Control FindEditFormTemplateControl(string id) => FindControl(id);

    public void RaisePostBackEvent(string eventArgument)
    {
        string[] argument = eventArgument.Split(new[] { '|' }, 2);
        DataSourceViewOperationCallback done = (rows, error) => false;
        switch (argument[0])
        {
            case "Callback":
                CustomCallback?.Invoke(this, new ASPxGridViewCustomCallbackEventArgs { Parameters = argument[1] });
                break;
            case "Filter":
                FilterExpression = FilterRowExpression.Build(DataColumns.ToDictionary(c => c.FieldName, c => Page.Request.Form[InputName("f", c)]));
                break;
            case "Edit": EditingKey = argument[1]; break;
            case "New": EditingKey = ""; break;
            case "Cancel": EditingKey = null; break;
            case "Delete":
                // Rows change directly through the data source view without raising RowDeleting,
                // RowUpdating or RowInserting, which the real grid raises first.
                View.Delete(new Dictionary<string, object> { { KeyFieldName, argument[1] } }, null, done);
                break;
            case "Update":
                Dictionary<string, object> values = DataColumns.ToDictionary(c => c.FieldName, c => (object)Page.Request.Form[InputName("e", c)]);
                if (IsNewRowEditing) View.Insert(values, done);
                else View.Update(new Dictionary<string, object> { { KeyFieldName, EditingKey } }, values, null, done);
                EditingKey = null;
                break;
        }
    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        // The client object here defines only PerformCallback, while the real grid's client object
        // offers many more methods.
        if (ClientInstanceName != null)
            Page.ClientScript.RegisterClientScriptBlock(GetType(), ClientInstanceName, "var " + ClientInstanceName + " = { PerformCallback: function (a) { " + PostBack("'Callback|' + a") + " } };", true);
        DataView rows = Rows();
        Table table = new Table { EnableViewState = false };
        Controls.Add(table);
        AddRow(table, c => c is GridViewDataTextColumn d ? new TableCell { Text = d.Caption } : new TableCell { Controls = { Link("New", "New") } });
        if (Settings.ShowFilterRow || FilterExpression != "")
            AddRow(table, c => c is GridViewDataTextColumn d ? new TableCell { Controls = { new ASPxTextBox(InputName("f", d), FilterExpression == "" ? "" : Page.Request.Form[InputName("f", d)], PostBack("'Filter'")) } } : new TableCell());
        if (IsNewRowEditing) AddEditForm(table, null);
        foreach (DataRowView row in rows)
        {
            string key = KeyFieldName == null ? null : row[KeyFieldName].ToString();
            if (key != null && key == EditingKey) { AddEditForm(table, row); continue; }
            TableRow tableRow = AddRow(table, c => c is GridViewDataTextColumn d ? new TableCell { Text = HttpUtility.HtmlEncode(row[d.FieldName].ToString()) }
                : new GridViewTableCommandCell(Link("Edit", "Edit|" + key), Link("Delete", "Delete|" + key)));
            HtmlRowCreated?.Invoke(this, new ASPxGridViewTableRowEventArgs { RowType = GridViewRowType.Data, Row = tableRow });
        }
    }

    TableRow AddRow(Table table, Func<GridViewColumn, TableCell> cell)
    {
        TableRow row = new TableRow();
        table.Rows.Add(row);
        foreach (GridViewColumn column in Columns.Where(c => c.Visible)) row.Cells.Add(cell(column));
        return row;
    }

    void AddEditForm(Table table, DataRowView row)
    {
        editRow = row;
        TableCell cell = new TableCell { ColumnSpan = Columns.Count(c => c.Visible) };
        table.Rows.Add(new TableRow { Cells = { cell } });
        Templates.EditForm.InstantiateIn(cell);
        HtmlEditFormCreated?.Invoke(this, new ASPxGridViewEditFormEventArgs());
    }

    internal void RenderReplacement(HtmlTextWriter writer, string type)
    {
        string button = type == "EditFormUpdateButton" ? "Update" : "Cancel";
        if (type != "EditFormEditors") Link(button, button).RenderControl(writer);
        else foreach (GridViewDataTextColumn column in DataColumns)
        {
            writer.WriteEncodedText(column.Caption + ": ");
            new ASPxTextBox(InputName("e", column), editRow == null ? "" : editRow[column.FieldName].ToString(), null).RenderControl(writer);
        }
    }
}

public class ASPxGridViewTemplateReplacement : Control
{
    public string ReplacementType { get; set; }

    protected override void Render(HtmlTextWriter writer) => ((ASPxGridView)NamingContainer).RenderReplacement(writer, ReplacementType);
}

public class ASPxGridViewExporter : Control
{
    public string GridViewID { get; set; }

    public void WritePdfToResponse() => Write("pdf");
    public void WriteXlsToResponse() => Write("xls");
    public void WriteRtfToResponse() => Write("rtf");
    public void WriteCsvToResponse() => Write("csv");

    void Write(string format) => ReportWriter.WriteToResponse(GridViewID, format, ((ASPxGridView)NamingContainer.FindControl(GridViewID)).ExportRows());
}
