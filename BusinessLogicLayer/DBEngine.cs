/*
 * Wraps database access, mail sending and page-access checks for the pages. Every query goes
 * through Select, which fills a DataTable using the connection string passed to the constructor
 * or, when that is null or empty, the DBConnectionDefault app setting.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using BusinessLogicLayer.EmailAccounts;
using MySqlConnector;

namespace BusinessLogicLayer;

public class DBEngine
{
    string connection;

    public DBEngine(string connection)
    {
        this.connection = string.IsNullOrEmpty(connection) ? ConfigurationManager.AppSettings["DBConnectionDefault"] : connection;
    }

    // A select with its values as @p0, @p1, ...
    public DataTable Select(string sql, params object[] values)
    {
        MySqlDataAdapter adapter = new MySqlDataAdapter(sql, connection);
        // Values are bound by position, so the first value becomes @p0, and a query that uses @p1
        // needs at least two values.
        for (int i = 0; i < values.Length; i++) adapter.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
        DataTable dt = new DataTable();
        adapter.Fill(dt);
        return dt;
    }

    public DataTable GetDataTable(string table, string fields, string where) => Select("select " + fields + " from " + table + " where " + where);

    /// <summary>
    /// The subject is the attachment name, " - " and the id, so "Report" with id 7 gives "Report -
    /// 7".
    /// </summary>
    public bool SendReportBrNew(string message, string mailAdd, string attachmentname, string id, string seg) => EmailSender.Send(mailAdd, attachmentname + " - " + id, message);

    public bool SendReportSegNew(string message, string mailAdd, string attachmentname, string seg) => EmailSender.Send(mailAdd, attachmentname, message);

    // The user's group right on the page, or "N".
    public void Call_CheckPageaccessebility(string url)
    {
        HttpContext context = HttpContext.Current;
        // Response.Redirect with one argument ends the request, so the query below runs only when
        // a user id is in the session.
        if (context.Session["userid"] == null) context.Response.Redirect("Login.aspx");
        // The page is matched by file name alone: a URL whose path ends in /app/indices.aspx gives
        // indices.aspx, and any query string is ignored.
        DataTable dt = Select("select pga_access from tbl_master_pageaccess join tbl_master_user on user_group=pga_group where user_id=@p0 and pga_page=@p1",
            context.Session["userid"], Path.GetFileName(new Uri(url).AbsolutePath));
        context.Session["PageAccess"] = dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "N";
    }
}
