// Stand-in for DevExpress's grid cells: only what this site's pages use.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGridView.Rendering;

public class GridViewTableCommandCell : TableCell
{
    public GridViewTableCommandCell(params Control[] links) { foreach (Control link in links) Controls.Add(new GridViewCommandColumnButtonControl(link)); }
}

public class GridViewCommandColumnButtonControl : WebControl
{
    public GridViewCommandColumnButtonControl(Control link) : base(HtmlTextWriterTag.Span) { Controls.Add(link); }
}
