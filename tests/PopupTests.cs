/// <summary>
/// Exercises the holdings popup for a BOID without signing in, covering the listed rows, grid
/// filtering, mailing and exports. A holding with no rate shows empty rate and value cells. Sent
/// mail lands in a log file; the test reads it back and splits on END MESSAGE to find the last
/// message to a given recipient. A page callback of User~ followed by address;name pairs chooses
/// the users to mail and answers 0|User~ with only the addresses. Mailing chosen users fails before
/// that callback and succeeds after it on the same Site. Each export value gives the expected file
/// name and PDF page count, where 0 means no pages.
/// </summary>
public class PopupTests
{
    static Site Popup(string BOID = "1201090000012345")
    {
        var site = new Site();
        site.Get("FrmCDSL_ShowClientHolding_popup.aspx?seg=CDSL&BOID=" + BOID);
        return site;
    }

    static string Send(string choice, Site site = null) => (site ?? Popup()).Post("SendTo", choice, "Button1", "Send");

    static string Mails() => File.ReadAllText("/tmp/broking-mail.log");

    [Fact]
    public void ListsTheLatestHoldingsWithRateAndValueAndFiltersThem()
    {
        var site = Popup();
        Assert.Contains("<td>1,525.25</td><td>152,525.00</td>", site.Page);
        Assert.Contains("<td>1,820.40</td><td>91,020.00</td>", site.Page);
        Assert.Contains("<td>5.00</td><td></td><td></td>", site.Page);
        Assert.Contains("gridHolding$f$", site.Post("__EVENTTARGET", "gridHolding", "__EVENTARGUMENT", "Callback|s"));
        Assert.DoesNotContain("RELIANCE", site.Post("__EVENTTARGET", "gridHolding", "__EVENTARGUMENT", "Filter", "gridHolding$f$CDSLISIN_ShortName", "INFO"));
        Assert.Contains("RELIANCE", site.Post("__EVENTTARGET", "gridHolding", "__EVENTARGUMENT", "Callback|All"));
    }

    [Fact]
    public void SendMailsTheClientOrTheChosenUsers()
    {
        Assert.Contains("MailsendT();", Send("rbRspctvClient"));
        Assert.Contains("To: kiran.rao@example.com", Mails());
        Assert.Contains("Total Value Of Holding: </td>", Mails());
        Assert.Contains("Mailid Not found..", Send("rbRspctvClient", Popup("1201090000067890")));
        var site = Popup();
        Assert.Equal("0|User~asha.mehta@example.com,ravi.shah@example.com", Site.Text(site.Send("__CALLBACKID", "__Page", "__CALLBACKPARAM", "User~asha.mehta@example.com;Asha,ravi.shah@example.com;Ravi")));
        Assert.DoesNotContain("MailsendT();", Send("rbClientUser"));
        Assert.Contains("MailsendT();", Send("rbClientUser", site));
        Assert.Contains("Total Value Of Holding", Mails().Split("END MESSAGE").Last(m => m.Contains("To: ravi.shah@example.com")));
    }

    [Fact]
    public void ExportsAnXlsAPdfAndAPdfWithAPagePerHolding()
    {
        foreach (var (value, file, pages) in new[] { ("E", "CDSL Holding Report.xls", 0), ("P", "CDSl Holding Report.pdf", 1), ("PM", "CDSL Holding Report.pdf", 4) })
        {
            var response = Popup().Send("__EVENTTARGET", "ddlExport", "ddlExport", value);
            Assert.Equal(file, response.Content.Headers.ContentDisposition!.FileName);
            var text = Site.Text(response);
            Assert.Contains("HDFCBANK", text);
            Assert.Equal(pages, text.Split("/Type/Page/").Length - 1);
        }
    }
}
