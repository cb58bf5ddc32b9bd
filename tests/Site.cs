using System.Net;
using System.Text.RegularExpressions;

// A browser's side of the running site: keeps cookies, posts pages back with their hidden fields.
public class Site
{
    public const string Root = "http://127.0.0.1:8080/";
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true }) { BaseAddress = new Uri(Root) };
    public string Url = "", Page = "";

    public string Get(string url)
    {
        Url = url;
        return Page = http.GetStringAsync(url).Result;
    }

    public HttpResponseMessage Send(params string[] fields)
    {
        var form = Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        return http.PostAsync(Url, new FormUrlEncodedContent(form)).Result;
    }

    public string Post(params string[] fields)
    {
        var response = Send(fields);
        Url = response.RequestMessage!.RequestUri!.PathAndQuery.TrimStart('/');
        return Page = response.Content.ReadAsStringAsync().Result;
    }

    public static Site SignIn(string login = "admin", string password = "admin123")
    {
        var site = new Site();
        site.Get("Login.aspx");
        site.Post("txtLoginId", login, "txtPassword", password, "btnLogin", "Sign In");
        return site;
    }
}
