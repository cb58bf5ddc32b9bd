/*
 * Shows a depository holding grid for the account passed in the BOID query string and lets the
 * user export it or mail it as an HTML table. Page_Load reloads the holdings on every request,
 * binds them to gridHolding and keeps the table in ViewState under "dataholding", which both the
 * export handler and the mail handler read back to build their output. Page_Load also registers
 * CallServer1, so the browser can send a tilde-separated selection to RaiseCallbackEvent. For a
 * User selection the ids go into the session-backed User property, which Button1_Click later
 * splits to pick mail targets, so that callback must run before mailing to users.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogicLayer;
using DevExpress.Web.ASPxEditors;
using DevExpress.XtraPrinting;
using DevExpress.Web.ASPxGridView;
using System.Data.SqlClient;

public partial class management_FrmCDSL_ShowClientHolding_popup : System.Web.UI.Page,System.Web.UI.ICallbackEventHandler
{
    string data;
    ExcelFile objExcel = new ExcelFile();
    clsCdslHolding objclsCdslHolding = new clsCdslHolding();
    DataView dv = new DataView();
    DataView dv1 = new DataView();
    Converter oconverter = new Converter();
    static DataTable dt1 = new DataTable();
    /// <summary>
    /// Comma-separated id list kept in session; it is written only by RaiseCallbackEvent for a User
    /// selection and read by Button1_Click when rbClientUser is checked.
    /// </summary>
    String User { get { return (String)Session["User"]; } set { Session["User"] = value; } }
    /// <summary>
    /// Running total of the ISINVAlue column, built by Button1_Click and reset to zero at the start
    /// of each click.
    /// </summary>
    decimal VALUE_Sum;
    Converter objConverter = new Converter();
    /// <summary>
    /// Connection string comes from the DBConnectionDefault app setting; this engine does the email
    /// lookup and the sending in Button1_Click.
    /// </summary>
    DBEngine oDBEngine = new DBEngine(System.Configuration.ConfigurationSettings.AppSettings["DBConnectionDefault"]);
    protected void Page_Load(object sender, EventArgs e)
    {
   
        if (!this.ClientScript.IsStartupScriptRegistered("Today"))
        {
            // Runs the client-side PageLoad function once the page has rendered.
            ClientScript.RegisterStartupScript(typeof(Page), "Today", "<script>PageLoad();</script>");
        }
        // BOID is required: a request without it throws here, because ToString is called on a null
        // query value.
        hdnBenAccNo.Value = Request.QueryString["BOID"].ToString();
        // Runs on every request, including postbacks and callbacks, so the grid and the ViewState
        // copy are refreshed from the database on each load.
        DataTable dt = objclsCdslHolding.showCdslHolding(Request.QueryString["BOID"].ToString());
        gridHolding.DataSource = dt;
        gridHolding.DataBind();
        // Saved so the export and mail handlers rebuild their output from the same rows that were
        // just bound to the grid.
        this.ViewState["dataholding"] = dt;
        // Only rbClientUser passes 'User' to the client-side User function; the other two radio
        // buttons pass 'NoUser'.
        rbClientUser.Attributes.Add("OnClick", "User('User')");
        rbOnlyClient.Attributes.Add("OnClick", "User('NoUser')");
        rbRspctvClient.Attributes.Add("OnClick", "User('NoUser')");
        //For Callback from page
        //========== Start ================
        //Get function refrence
        string cbReference = this.Page.ClientScript.GetCallbackEventReference(this, "arg", "ReceiveSvrData", "context");

        //Create function
        string script = "function CallServer1(arg, context){ " + cbReference + ";}";
        // Defines CallServer1(arg, context) on the client; it posts arg to RaiseCallbackEvent and
        // hands the string from GetCallbackResult to ReceiveSvrData.
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "CallServer1", script, true);
        //========== End =================
    }
    #region Interface memebers
    // CallBack Server side---------------------------

    string System.Web.UI.ICallbackEventHandler.GetCallbackResult()
    {
        // Returns what RaiseCallbackEvent last stored in data; it stays null if the kind matched
        // none of the four known kinds.
        return data; 
    }

    /// <summary>
    /// Parses an argument of the form kind~item,item,... where each item is id;name. For example
    /// "Group~12;North,15;South" gives ids "12,15" and returns "Group~12,15".
    /// </summary>
    void System.Web.UI.ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
    {
        string[] FinalValues1 = eventArgument.Split('~');
        // An argument with no '~' makes the index 1 lookup throw.
        string[] FinalValues = FinalValues1[1].Split(',');
        string ids = "", idsWithNames = "";
        #region For Selections
        for (int ij = 0; ij < FinalValues.Length; ij++)
        {
           
            // Every kind except Clients keeps the id before ';' unchanged; an item with no ';'
            // throws when its name part is read.
            if (FinalValues1[0] != "Clients")
            {
                string[] FinalValues11 = FinalValues[ij].Split(';');
                if (ids == "")
                {
                    ids = FinalValues11[0];
                    idsWithNames = FinalValues11[0] + ';' + FinalValues11[1];
                }
                else
                {
                    ids = ids + "," + FinalValues11[0];
                    idsWithNames = idsWithNames + "," + FinalValues11[0] + ';' + FinalValues11[1];
                }
            }
            else
            {
                string[] FinalValues2 = FinalValues[ij].Split(';');
                string id1 = FinalValues2[0];

                // Only the part before the first '-' is kept as the client id, so "A1-X;Ann"
                // yields "A1".
                string[] BranchIds = id1.Split('-');

                if (ids == "")
                {
                    if (FinalValues1[0] == "User")
                    {
                        ids = BranchIds[0];
                    }
                    else
                    {
                        // Client ids are wrapped in single quotes, unlike the other kinds, so
                        // "Clients~A1-X;Ann,B2;Bob" returns "Clients~'A1','B2'".
                        ids = "'" + BranchIds[0] + "'";
                        idsWithNames = "'" + BranchIds[0] + "';" + FinalValues2[1];
                    }
                }
                else
                {
                    if (FinalValues1[0] == "User")
                    {
                        ids = ids + "," + BranchIds[0];
                    }
                    else
                    {
                        ids = ids + ",'" + BranchIds[0] + "'";
                        idsWithNames = idsWithNames + ",'" + BranchIds[0] + "';" + FinalValues2[1];

                    }

                }
                                

            }
        }

        #endregion

        #region Clients
        // Each result is prefixed with its kind and a '~', matching the shape of the incoming
        // argument.
        if (FinalValues1[0] == "Clients")
            data = "Clients~" + ids ;
        #endregion

        #region Group
        if (FinalValues1[0] == "Group")
            data = "Group~" + ids ;
        #endregion

        #region Branch
        if (FinalValues1[0] == "Branch")
            data = "Branch~" + ids ;
        #endregion

        #region User
        if (FinalValues1[0] == "User")
        {
            // Kept in session because Button1_Click runs in a later postback and splits these ids
            // to choose who is mailed.
            User = ids; //++ Hidden wn Use for User Selection  +++//

            data = "User~" + ids;
        }
        #endregion
    }
    #endregion

  
    /// <summary>
    /// Grid callbacks from the client: "s" turns on the filter row and "All" clears the current
    /// filter; any other parameter does nothing.
    /// </summary>
    protected void gridHolding_CustomCallback(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewCustomCallbackEventArgs e)
    {
        if (e.Parameters == "s")
        {
            gridHolding.Settings.ShowFilterRow = true;
        }
        if (e.Parameters == "All")
        {
            gridHolding.FilterExpression = string.Empty;
        }
    }
    /// <summary>
    /// Copies the ViewState holdings into a table with display column names and exports it as Excel
    /// (E), PDF (P) or PDF with page breaks (PM), each with a one-row header table and a one-row
    /// footer table.
    /// </summary>
    protected void ddlExport_SelectedIndexChanged1(object sender, EventArgs e)
    {
        DataTable tblheader = new DataTable();
        tblheader.Columns.Add(new DataColumn("Header", typeof(string)));
        DataRow drheader;
        drheader = tblheader.NewRow();
        drheader[0] = "CDSL Holding Value";
        tblheader.Rows.Add(drheader);

        DataTable tblfooter = new DataTable();
        tblfooter.Columns.Add(new DataColumn("Footer", typeof(string)));
        DataRow drfooter;
        drfooter = tblfooter.NewRow();
        drfooter[0] = "* * *  End Of Report * * *   ";        
        tblfooter.Rows.Add(drfooter);

        // Columns are added without a type, so they hold strings; values are copied with ToString
        // and keep the text format of the source rows.
        DataTable Tempholdtable = new DataTable();
        Tempholdtable.Columns.Add("ISIN No");
        Tempholdtable.Columns.Add("Instrument Name(Short)");
        Tempholdtable.Columns.Add("SettlementID");
        Tempholdtable.Columns.Add("Current Balance");
        Tempholdtable.Columns.Add("Free");
        Tempholdtable.Columns.Add("Pledged");
        Tempholdtable.Columns.Add("Blocked[Earmark]");
        Tempholdtable.Columns.Add("Pending Remat");
        Tempholdtable.Columns.Add("Pending Demat");
        Tempholdtable.Columns.Add("Rate");
        Tempholdtable.Columns.Add("Value");
        DataRow HdrRow;


        // Page_Load runs before this handler, so the ViewState copy holds the rows loaded on this
        // same request.
        DataTable empData = (DataTable)this.ViewState["dataholding"];

        for (int i = 0; i < empData.Rows.Count; i++)
        {
            HdrRow = Tempholdtable.NewRow();

            HdrRow["ISIN No"] = empData.Rows[i]["CdslHolding_ISIN"].ToString();
            HdrRow["Instrument Name(Short)"] = empData.Rows[i]["CDSLISIN_ShortName"].ToString();
            HdrRow["SettlementID"] = empData.Rows[i]["CdslHolding_SettlementID"].ToString();
            HdrRow["Current Balance"] = empData.Rows[i]["CdslHolding_CurrentBalance"].ToString();
            HdrRow["Free"] = empData.Rows[i]["CdslHolding_FreeBalance"].ToString();
            HdrRow["Pledged"] = empData.Rows[i]["CdslHolding_PledgeBalance"].ToString();
            HdrRow["Blocked[Earmark]"] = empData.Rows[i]["CdslHolding_EarmarkedBalance"].ToString();
            HdrRow["Pending Remat"] = empData.Rows[i]["CdslHolding_PendingRematBalance"].ToString();
            HdrRow["Pending Demat"] = empData.Rows[i]["CdslHolding_PendingDematBalance"].ToString();
            HdrRow["Rate"] = empData.Rows[i]["Rate"].ToString();
            HdrRow["Value"] = empData.Rows[i]["ISINVAlue"].ToString();
            Tempholdtable.Rows.Add(HdrRow);
            // For PM a marker row with "Break" in the second column follows each holding row, so 3
            // holdings give a 6-row table.
            if (ddlExport.SelectedValue == "PM")
            {
                HdrRow = Tempholdtable.NewRow();
                HdrRow[0] = "";
                HdrRow[1] = "Break";

                Tempholdtable.Rows.Add(HdrRow);
            }
        }




        // Any other selected value builds the table but exports nothing.
        if (ddlExport.SelectedItem.Value == "E")
        {
            objExcel.ExportToExcelforExcel(Tempholdtable, "CDSL Holding Report", "Branch/Group Total", tblheader, tblfooter);
        }
        if (ddlExport.SelectedItem.Value == "P")
        {
            objExcel.ExportToPDF(Tempholdtable, "CDSl Holding Report", "Branch/Group Total", tblheader, tblfooter);

        }
        if (ddlExport.SelectedItem.Value == "PM")
        {
            objExcel.ExportToPDFPageBreak(Tempholdtable, "CDSL Holding Report", "Branch/Group Total", tblheader, tblfooter);
        }
    }
    /// <summary>
    /// Builds an HTML table of the holdings with a total-value row and mails it either to the
    /// client's stored addresses (rbRspctvClient) or to each id in the User session value
    /// (rbClientUser); if neither is checked, nothing is sent.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string m_strmessage = "";
        string mailAdd = "";
        string[] Finaluser;
        // Cleared first so the total row is added only when at least one row has a non-blank
        // value.
        this.ViewState["ISINVAlue"] = null;
        VALUE_Sum = 0;
        DataTable empData = (DataTable)this.ViewState["dataholding"];
        m_strmessage = @"<table width=""1050px"" style=""font-size:8pt;"" cellspacing=""0"" cellpadding=""0"" border=""1"">";
        m_strmessage += @"<tr style=""background-color:#BB694D;color:White;""><td>ISIN No.</td><td>Instrument Name (Short)</td><td>SettlementID</td><td>Current Balance</td><td>Free</td><td>Pledged</td><td>Blocked[Earmark]</td><td>Pending Remat</td><td>Pending Demat</td><td>Rate</td><td>Value</td></tr>";
        for (int i = 0; i < empData.Rows.Count; i++)
        {
            m_strmessage = m_strmessage + "<tr><td>" + empData.Rows[i]["CdslHolding_ISIN"] + "</td><td>" + empData.Rows[i]["CDSLISIN_ShortName"] + "</td><td>&nbsp;" + empData.Rows[i]["CdslHolding_SettlementID"] + "</td><td align=\"right\">&nbsp;" + empData.Rows[i]["CdslHolding_CurrentBalance"] + "</td><td align=\"right\">&nbsp;" + empData.Rows[i]["CdslHolding_FreeBalance"] + "</td><td align=\"right\">&nbsp;" + empData.Rows[i]["CdslHolding_PledgeBalance"] + "</td><td align=\"right\">&nbsp;" + empData.Rows[i]["CdslHolding_EarmarkedBalance"] + "</td><td align=\"right\">&nbsp;" + empData.Rows[i]["CdslHolding_PendingRematBalance"] + "</td><td align=\"right\">&nbsp;" + empData.Rows[i]["CdslHolding_PendingDematBalance"] + "</td><td align=\"right\">&nbsp;" + empData.Rows[i]["Rate"] + "</td><td align=\"right\">&nbsp;" + empData.Rows[i]["ISINVAlue"] + "</td></tr>";

            #region Total VALUE
            // Blank values are skipped, and a non-numeric value makes Convert.ToDecimal throw. For
            // example values "100.50", "" and "20" give a total of 120.50.
            if (empData.Rows[i]["ISINVAlue"].ToString().Trim() != "" || empData.Rows[i]["ISINVAlue"].ToString().Trim().Length > 0)
            {
                VALUE_Sum = VALUE_Sum + Convert.ToDecimal(empData.Rows[i]["ISINVAlue"].ToString());
                this.ViewState["ISINVAlue"] = VALUE_Sum;
            }
            #endregion
        }
        #region Total VALUE
        //======================Value======================================================//
        if (this.ViewState["ISINVAlue"] != null && this.ViewState["ISINVAlue"].ToString().Length > 0)
        {
            //=========For Value=================//
            m_strmessage = m_strmessage + "<tr><td>Total Value Of Holding: </td><td>&nbsp;</td><td>&nbsp;</td><td align=\"right\">&nbsp;</td><td align=\"right\">&nbsp;</td><td align=\"right\">&nbsp;</td><td align=\"right\">&nbsp;</td><td align=\"right\">&nbsp;</td><td align=\"right\">&nbsp;</td><td align=\"right\">&nbsp;</td><td align=\"right\">&nbsp;" + objConverter.getFormattedvaluewithoriginalsign(Convert.ToDecimal(this.ViewState["ISINVAlue"].ToString())) + "</td></tr>";
        }
        #endregion
        //----==============End Value=======================
        m_strmessage = m_strmessage + @"</table>";

        if (rbRspctvClient.Checked == true)
            {
                // Reads every email row for this BOID, with any single quotes in the BOID doubled
                // inside the filter.
                DataTable dt = oDBEngine.GetDataTable(" tbl_master_email  ", "  * ", "eml_cntId='" + Request.QueryString["BOID"].ToString().Replace("'", "''") + "'");
                string message = m_strmessage;
                string attachmentname = "CDSL Holding Value";
                string id = Request.QueryString["BOID"].ToString();
                // The same body is sent once per non-blank address; if the lookup returns no rows,
                // no script is registered and the user sees no message.
                for (int iV = 0; iV < dt.Rows.Count; iV++)
                {
                    mailAdd = dt.Rows[iV]["eml_email"].ToString().Trim();
                    if (mailAdd.Length > 0)
                    {
                        // Script keys repeat across loop passes, and a key registered once is not
                        // registered again, so with several addresses only the first registration
                        // under each key takes effect.
                        if (oDBEngine.SendReportBrNew(message, mailAdd, attachmentname, id, Request.QueryString["seg"].ToString()))
                        {
                            this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript78", "<script>ForFilterOff();</script>");
                            this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript6", "<script>MailsendT();</script>");
                        }
                        else
                        {

                            this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript75", "<script>ForFilterOff();</script>");
                            this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript9", "<script>MailsendF();</script>");
                        }

                    }
                    else
                    {
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript15", "<script>ForFilterOff();</script>");
                        // A blank address row shows this alert instead of attempting a send.
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript94", "<script>alert('Mailid Not found..');</script>");
                    }
                }
                m_strmessage = "";
            }

        else if (rbClientUser.Checked == true)
        {
            // mailAdd is still empty on this path, so it simply becomes the message body.
            mailAdd = mailAdd + m_strmessage;
            m_strmessage = "";
            // Nothing is sent, and no message is shown, if the User selection callback has not run
            // in this session.
            if (!string.IsNullOrEmpty(User))
            {
                Finaluser = User.Split(',');
                for (int iV = 0; iV < Finaluser.Length; iV++)
                {
                    string message = mailAdd;
                    string attachmentname = "CDSL Holding Value";
                    m_strmessage = "";

                    // Success and failure use the same keys, jscript78 and jscript6, so with
                    // several users only the first user's result is shown.
                    if (oDBEngine.SendReportSegNew(message, Finaluser[iV], attachmentname, Request.QueryString["seg"].ToString()))  //----For all unit user
                    {
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript78", "<script>ForFilterOff();</script>");
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript6", "<script>MailsendT();</script>");
                    }
                    else
                    {
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript78", "<script>ForFilterOff();</script>");
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "jscript6", "<script>MailsendF();</script>");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Has no body; a postback through it only reruns Page_Load, which reloads the grid.
    /// </summary>
    protected void btnhide_Click(object sender, EventArgs e)
    {

    }
}
