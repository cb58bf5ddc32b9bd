public class GroundTests
{
    [Fact]
    public void SignInLandsOnWelcomeAndWrongPasswordStays()
    {
        Assert.StartsWith("welcome.aspx", Site.SignIn().Url);
        var site = Site.SignIn("admin", "wrong");
        Assert.StartsWith("Login.aspx", site.Url);
        Assert.Contains("Invalid login id or password.", site.Page);
    }

    [Fact]
    public void CmDetailsShowsTheMemberAndSignsOffWithoutSession()
    {
        var page = Site.SignIn().Get("cdslCMDetails.aspx?id=CM1201");
        Assert.Contains("Shree Capital Services Ltd", page);
        Assert.Contains("14 Dalal Street, Fort, Mumbai 400001", page);
        Assert.DoesNotContain("<script>SignOff();</script>", page);
        Assert.Contains("<script>SignOff();</script>", new Site().Get("cdslCMDetails.aspx?id=CM1201"));
    }
}
