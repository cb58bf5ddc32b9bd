/*
 * Checks for a logged-in session on load: when Session["userid"] is missing it registers the
 * client-side SignOff script and returns early; otherwise it does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public partial class management_cdslCMDetails : System.Web.UI.Page 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (System.Web.HttpContext.Current.Session["userid"] == null)
        {
            this.Page.ClientScript.RegisterStartupScript(GetType(), "SighOff", "<script>SignOff();</script>");
            return;
        }
    }
}
