// Stand-in for DevExpress's grid, editors and exporter: only what this site's pages use.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView.Rendering;
using DevExpress.XtraPrinting;

namespace DevExpress.Web.ASPxGridView
{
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
            if (ClientInstanceName != null)
                Page.ClientScript.RegisterClientScriptBlock(GetType(), ClientInstanceName, "var " + ClientInstanceName + " = { PerformCallback: function (a) { " + PostBack("'Callback|' + a") + "; } };", true);
            DataView rows = Rows();
            Table table = new Table { EnableViewState = false };
            Controls.Add(table);
            AddRow(table, c => c is GridViewDataTextColumn d ? Cell(new LiteralControl(HttpUtility.HtmlEncode(d.Caption))) : Cell(Link("New", "New")));
            if (Settings.ShowFilterRow || FilterExpression != "")
                AddRow(table, c => c is GridViewDataTextColumn d ? Cell(new ASPxTextBox(InputName("f", d), FilterExpression == "" ? "" : Page.Request.Form[InputName("f", d)], PostBack("'Filter'"))) : Cell());
            if (IsNewRowEditing) AddEditForm(table, null);
            foreach (DataRowView row in rows)
            {
                string key = KeyFieldName == null ? null : row[KeyFieldName].ToString();
                if (key != null && key == EditingKey) { AddEditForm(table, row); continue; }
                TableRow tableRow = AddRow(table, c => c is GridViewDataTextColumn d ? Cell(new LiteralControl(HttpUtility.HtmlEncode(row[d.FieldName].ToString())))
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

        static TableCell Cell(Control control = null)
        {
            TableCell cell = new TableCell();
            if (control != null) cell.Controls.Add(control);
            return cell;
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
}

namespace DevExpress.Web.ASPxGridView.Rendering
{
    public class GridViewTableCommandCell : TableCell
    {
        public GridViewTableCommandCell(params Control[] links) { foreach (Control link in links) Controls.Add(new GridViewCommandColumnButtonControl(link)); }
    }

    public class GridViewCommandColumnButtonControl : WebControl
    {
        public GridViewCommandColumnButtonControl(Control link) : base(HtmlTextWriterTag.Span) { Controls.Add(link); }
    }
}

namespace DevExpress.Web.ASPxClasses.Internal
{
    // Disabled, it renders with no href.
    public class InternalHyperLink : HyperLink { }
}

namespace DevExpress.Web.ASPxEditors
{
    // The filter row's and edit form's text box.
    public class ASPxTextBox : WebControl
    {
        public ASPxTextBox(string name, string text, string onChange) : base(HtmlTextWriterTag.Input)
        {
            Attributes["name"] = name;
            Attributes["value"] = text;
            Attributes["onchange"] = onChange;
        }
    }
}

namespace DevExpress.Data
{
    // The filter row's RowFilter: each typed text within its field.
    public static class FilterRowExpression
    {
        public static string Build(Dictionary<string, string> typed) =>
            string.Join(" AND ", typed.Where(t => !string.IsNullOrEmpty(t.Value)).Select(t => "[" + t.Key + "] LIKE '%" + t.Value.Replace("'", "''") + "%'"));
    }
}

namespace DevExpress.XtraPrinting
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;

    // Sends rows as a PDF (a null row starts a page), XLS, RTF or CSV download.
    public static class ReportWriter
    {
        public static void WriteToResponse(string name, string format, List<string[]> rows)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/" + format;
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + name + "." + format + "\"");
            if (format == "pdf")
            {
                Document document = new Document(PageSize.A4.Rotate());
                PdfWriter.GetInstance(document, response.OutputStream);
                document.Open();
                foreach (string[] row in rows)
                    if (row == null) document.NewPage();
                    else document.Add(new Paragraph(string.Join(" | ", row), FontFactory.GetFont(FontFactory.HELVETICA, 8)));
                document.Close();
            }
            else if (format == "xls")
            {
                HSSFWorkbook book = new HSSFWorkbook();
                ISheet sheet = book.CreateSheet(name);
                for (int i = 0; i < rows.Count; i++)
                {
                    IRow sheetRow = sheet.CreateRow(i);
                    for (int j = 0; j < rows[i].Length; j++) sheetRow.CreateCell(j).SetCellValue(rows[i][j]);
                }
                book.Write(response.OutputStream);
            }
            else if (format == "csv")
                response.Write(string.Concat(rows.Select(r => string.Join(",", r.Select(c => "\"" + c.Replace("\"", "\"\"") + "\"")) + "\r\n")));
            else
                response.Write("{\\rtf1\\ansi " + string.Concat(rows.Select(r => string.Join("\\tab ", r.Select(c => Regex.Replace(c, @"[\\{}]", @"\$0"))) + "\\par\r\n")) + "}");
            response.End();
        }
    }
}
