/// <summary>
/// Drives the indices grid by posting IndicesGrid as __EVENTTARGET with the arguments Edit|key,
/// Update, New, Delete|key, Filter and Callback|All. The admin and viewer accounts differ by group
/// right: admin gets Delete and Update links, while the viewer's Delete renders disabled and its
/// edit form has no Update. Steps build on each other within one Site because the grid keeps the
/// edited key and filter in view state. The update test edits key 3, adds a row, then deletes key
/// 4, which assumes the new row receives key 4. The cmbExport choices 1 to 4 map to pdf, xls, rtf
/// and csv.
/// </summary>
public class IndicesTests
{
    static Site Indices(string login = "admin", string password = "admin123")
    {
        var site = Site.SignIn(login, password);
        site.Get("indices.aspx");
        return site;
    }

    static string Grid(Site site, string argument, params string[] fields) => site.Post(["__EVENTTARGET", "IndicesGrid", "__EVENTARGUMENT", argument, .. fields]);

    [Fact]
    public void TheGroupsRightEnablesDeleteAndUpdate()
    {
        var admin = Indices();
        Assert.Contains("&#39;Delete|1&#39;)\">Delete</a>", admin.Page);
        Assert.Contains(">Update</a>", Grid(admin, "Edit|1"));
        var viewer = Indices("viewer", "viewer123");
        Assert.Contains("<a class=\"aspNetDisabled\">Delete</a>", viewer.Page);
        Assert.Contains("value=\"NIFTY 50\"", Grid(viewer, "Edit|1"));
        Assert.DoesNotContain(">Update</a>", viewer.Page);
    }

    [Fact]
    public void UpdateNewAndDeleteChangeTheTable()
    {
        var site = Indices();
        Grid(site, "Edit|3");
        Assert.Contains("<td>BANKNIFTY</td>", Grid(site, "Update", "IndicesGrid$e$ind_name", "BANKNIFTY", "IndicesGrid$e$ind_exchange", "NSE"));
        Grid(site, "New");
        Grid(site, "Update", "IndicesGrid$e$ind_name", "NIFTY IT", "IndicesGrid$e$ind_exchange", "NSE");
        Assert.DoesNotContain("NIFTY IT", Grid(site, "Delete|4"));
    }

    [Fact]
    public void SearchFiltersTheRowsAndAllRecordsShowsThemAgain()
    {
        var site = Indices();
        site.Post("btnShowFilter", "Search");
        Assert.DoesNotContain("NIFTY 50", Grid(site, "Filter", "IndicesGrid$f$ind_exchange", "BS"));
        Assert.Contains("<td>SENSEX</td>", site.Page);
        Assert.Contains("NIFTY 50", Grid(site, "Callback|All"));
    }

    [Fact]
    public void EachExportAnswersAFileOfItsTypeWithTheRows()
    {
        var site = Indices();
        string[] types = ["pdf", "xls", "rtf", "csv"];
        for (int i = 0; i < 4; i++)
        {
            var response = site.Send("__EVENTTARGET", "cmbExport", "cmbExport", (i + 1).ToString());
            Assert.Equal("IndicesGrid." + types[i], response.Content.Headers.ContentDisposition!.FileName);
            Assert.Contains("SENSEX", Site.Text(response));
        }
    }

    [Fact]
    public void WelcomeSignOffEndsTheSession()
    {
        var site = Site.SignIn();
        Assert.Contains("Login.aspx", site.Post("__CALLBACKID", "__Page", "__CALLBACKPARAM", ""));
        site.Get("indices.aspx");
        Assert.StartsWith("Login.aspx", site.Url);
    }
}
