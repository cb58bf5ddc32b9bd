using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

public partial class management_welcome : System.Web.UI.Page, ICallbackEventHandler
{    
    string data;

    // Sign Off: ends the session; the browser opens the sign-in page.
    void System.Web.UI.ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
    {
        Session.Abandon();
        data = "Login.aspx";
    }

    /// <summary>
    /// Second half of the ICallbackEventHandler contract; ASP.NET calls this after
    /// RaiseCallbackEvent.
    /// </summary>
    string System.Web.UI.ICallbackEventHandler.GetCallbackResult()
    {
        // The browser's callback handler receives this string as its result.
        return data;
    }
}
