/// <summary>
/// Checks sign-in and session handling on the running site. Valid credentials land on welcome.aspx
/// and a wrong password shows the error text. The member details page renders for a signed-in user
/// but emits a SignOff script when there is no session.
/// </summary>
public class GroundTests
{
    [Fact]
    public void SignInLandsOnWelcomeAndAWrongPasswordStays()
    {
        Assert.StartsWith("welcome.aspx", Site.SignIn().Url);
        Assert.Contains("Invalid login id or password.", Site.SignIn("admin", "wrong").Page);
    }

    [Fact]
    public void CmDetailsShowsTheMemberAndSignsOffWithoutASession()
    {
        var page = Site.SignIn().Get("cdslCMDetails.aspx?id=CM1201");
        Assert.Contains("Name: Shree Capital Services Ltd<br />", page);
        Assert.DoesNotContain("<script>SignOff();", page);
        Assert.Contains("<script>SignOff();", new Site().Get("cdslCMDetails.aspx?id=CM1201"));
    }
}
