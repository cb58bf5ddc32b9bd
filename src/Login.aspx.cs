/*
 * Signs a user in by matching the login id and password against tbl_master_user, then stores the
 * user id in the session and redirects to welcome.aspx.
 */
using System;
using System.Data;
using BusinessLogicLayer;

public partial class management_Login : System.Web.UI.Page
{
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        DataTable dt = new DBEngine("").Select("select user_id from tbl_master_user where user_loginId=@p0 and user_password=@p1", txtLoginId.Text, txtPassword.Text);
        if (dt.Rows.Count == 0)
        {
            lblMessage.Text = "Invalid login id or password.";
            return;
        }
        Session["userid"] = dt.Rows[0]["user_id"].ToString();
        Response.Redirect("welcome.aspx");
    }
}
