// Stand-in for DevExpress's export writers: PDF (a null row starts a page, iTextSharp), XLS (NPOI), RTF, CSV.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.XtraPrinting;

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
            Document document = new Document();
            PdfWriter.GetInstance(document, response.OutputStream);
            document.Open();
            foreach (string[] row in rows)
                if (row == null) document.NewPage();
                else document.Add(new Paragraph(string.Join(" | ", row)));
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
