/*
 * Backs a page built around IndicesGrid: it runs a page access check on the first request, exports
 * the grid in one of four formats, and enables or hides the Delete and Update buttons from the
 * Session["PageAccess"] value. The row and edit-form handlers call ToString on PageAccess, so it
 * must be set in session before the grid renders. The custom callback handler toggles the filter
 * row and clears the filter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessLogicLayer;
using DevExpress.Web.ASPxGridView;
using DevExpress.Data;
using System.Data.SqlClient;
using BusinessLogicLayer.EmailAccounts;
using DevExpress.Web.ASPxEditors;

public partial class management_indices : System.Web.UI.Page
{
    public string pageAccess = "";
    DBEngine oDBEngine = new DBEngine("");
    protected void Page_PreInit(object sender, EventArgs e)
    {
        ////----For Page Access Check
        if (!IsPostBack)
        {
            string UrlPath = System.Web.HttpContext.Current.Request.Url.ToString();
            // Called only on the first load, with the full request URL including any query string.
            oDBEngine.Call_CheckPageaccessebility(UrlPath);
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {

        if (System.Web.HttpContext.Current.Session["userid"] == null)
        {
            // There is no early return, so the height() script below is registered whether or not
            // the session has a userid.
            this.Page.ClientScript.RegisterStartupScript(GetType(), "SighOff", "<script>SignOff();</script>");
        }
        this.Page.ClientScript.RegisterStartupScript(GetType(), "heightL", "<script>height();</script>");

    }
    protected void btnSearch(object sender, EventArgs e)
    {     
        IndicesGrid.Settings.ShowFilterRow = true;
    }
    protected void cmbExport_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Values 1 to 4 select PDF, XLS, RTF and CSV; any other number does nothing, and a
        // non-numeric value makes int.Parse throw.
        int i = int.Parse(cmbExport.SelectedItem.Value.ToString());
        switch (i)
        {
            case 1:
                exporter.WritePdfToResponse();
                break;
            case 2:
                exporter.WriteXlsToResponse();
                break;
            case 3:
                exporter.WriteRtfToResponse();
                break;
            case 4:
                exporter.WriteCsvToResponse();
                break;
        }
    }
    /// <summary>
    /// For each data row, finds the first command column and enables its Delete link only when
    /// PageAccess is DelAdd, Delete or All.
    /// </summary>
    protected void IndicesGrid_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.ASPxGridView.GridViewRowType.Data)
        {
            int CommandColumnIndex = -1;
            for (int i = 0; i < IndicesGrid.Columns.Count; i++)
            {
                if (IndicesGrid.Columns[i] is DevExpress.Web.ASPxGridView.GridViewCommandColumn)
                {
                    CommandColumnIndex = i;
                    break;
                }
            }
            if (CommandColumnIndex == -1) return;
            // The cell read is the one just before the command column's index in the row's cells.
            CommandColumnIndex--;
            DevExpress.Web.ASPxGridView.Rendering.GridViewTableCommandCell commandCell = e.Row.Cells[CommandColumnIndex] as DevExpress.Web.ASPxGridView.Rendering.GridViewTableCommandCell;
            for (int i = 0; i < commandCell.Controls.Count; i++)
            {
                DevExpress.Web.ASPxGridView.Rendering.GridViewCommandColumnButtonControl button = commandCell.Controls[i] as DevExpress.Web.ASPxGridView.Rendering.GridViewCommandColumnButtonControl;
                // Stops at the first child that is not a command button, so any buttons after it
                // keep their rendered state.
                if (button == null) return;
                DevExpress.Web.ASPxClasses.Internal.InternalHyperLink hyperLink = button.Controls[0] as DevExpress.Web.ASPxClasses.Internal.InternalHyperLink;
                if (hyperLink.Text == "Delete")
                {
                    if (Session["PageAccess"].ToString() == "DelAdd" || Session["PageAccess"].ToString() == "Delete" || Session["PageAccess"].ToString() == "All")
                    {
                        hyperLink.Enabled = true;
                    }
                    else
                    {
                        hyperLink.Enabled = false;
                    }
                }
            }
           
        }
    }
    protected void IndicesGrid_HtmlEditFormCreated(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewEditFormEventArgs e)
    {

        // Only edits of existing rows are checked; the Update button is shown for Add, Modify or
        // All access and hidden otherwise, while the new-row form keeps its template state.
        if (!IndicesGrid.IsNewRowEditing)
        {
            DevExpress.Web.ASPxGridView.ASPxGridViewTemplateReplacement UpdateButton = IndicesGrid.FindEditFormTemplateControl("UpdateButton")
              as DevExpress.Web.ASPxGridView.ASPxGridViewTemplateReplacement;
            if (Session["PageAccess"].ToString().Trim() == "Add" || Session["PageAccess"].ToString().Trim() == "Modify" || Session["PageAccess"].ToString().Trim() == "All")
                UpdateButton.Visible = true;
            else
                UpdateButton.Visible = false;
        }
    }
    /// <summary>
    /// "s" turns on the filter row and "All" clears the filter; any other parameter does nothing.
    /// </summary>
    protected void IndicesGrid_CustomCallback(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewCustomCallbackEventArgs e)
    {
        if (e.Parameters == "s")
        {
            IndicesGrid.Settings.ShowFilterRow = true;
        }
        if (e.Parameters == "All")
        {
            IndicesGrid.FilterExpression = string.Empty;
        }
    }
}
