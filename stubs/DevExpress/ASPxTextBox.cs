// Stand-in for DevExpress's text box: the grid's filter row and edit form use it.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors;

public class ASPxTextBox : WebControl
{
    public ASPxTextBox(string name, string text, string onChange) : base(HtmlTextWriterTag.Input)
    {
        Attributes["name"] = name;
        Attributes["value"] = text;
        Attributes["onchange"] = onChange;
    }
}
