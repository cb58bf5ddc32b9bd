/*
 * Builds a report as rows of cell text and passes them to ReportWriter, which streams the file to
 * the current response. Every cell becomes text through Convert.ToString, so a null or DBNull cell
 * becomes an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraPrinting;

namespace BusinessLogicLayer;

// Header rows, column names, data rows, footer rows.
public class ExcelFile
{
    public void ExportToExcelforExcel(DataTable data, string title, string totalCaption, DataTable header, DataTable footer) => Export("xls", data, title, header, footer, false);

    public void ExportToPDF(DataTable data, string title, string totalCaption, DataTable header, DataTable footer) => Export("pdf", data, title, header, footer, false);

    // A row whose second cell is "Break" starts a new page.
    public void ExportToPDFPageBreak(DataTable data, string title, string totalCaption, DataTable header, DataTable footer) => Export("pdf", data, title, header, footer, true);

    void Export(string format, DataTable data, string title, DataTable header, DataTable footer, bool pageBreak)
    {
        List<string[]> rows = Rows(header);
        rows.Add(data.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
        rows.AddRange(Rows(data).Concat(Rows(footer)));
        // With page breaks on, a matching row is not written: it is replaced by null, which
        // ReportWriter turns into a new PDF page. A row with only one cell is never treated as a
        // break.
        ReportWriter.WriteToResponse(title, format, rows.Select(r => pageBreak && r.Length > 1 && r[1] == "Break" ? null : r).ToList());
    }

    static List<string[]> Rows(DataTable table) =>
        table.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(Convert.ToString).ToArray()).ToList();
}
