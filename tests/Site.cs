/*
 * Acts as a minimal browser for the site at a fixed local address. Each Get or Post records the
 * final URL and page text, and the next Post replays that page's hidden fields, such as view
 * state, with the given name/value pairs overriding them. HttpClient follows redirects, so Url
 * holds where a request finally ended.
 */
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

// A browser: keeps cookies, posts pages back with their hidden fields.
public class Site
{
    readonly HttpClient http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    public string Url = "", Page = "";

    public string Get(string url) => Read(http.GetAsync(url).Result);

    public string Post(params string[] fields) => Read(Send(fields));

    public HttpResponseMessage Send(params string[] fields)
    {
        // The pattern expects hidden inputs written in the order type, name, id, value; an input
        // with its attributes in any other order is not carried over.
        var form = Regex.Matches(Page, "hidden\" name=\"(.*?)\" id=\".*?\" value=\"(.*?)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        // Fields come in pairs of name then value, so an odd count throws.
        for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        return http.PostAsync(Url, new FormUrlEncodedContent(form)).Result;
    }

    string Read(HttpResponseMessage response)
    {
        // The leading slash is dropped so that Url works as a relative address against
        // BaseAddress.
        Url = response.RequestMessage!.RequestUri!.PathAndQuery[1..];
        return Page = response.Content.ReadAsStringAsync().Result;
    }

    public static Site SignIn(string login = "admin", string password = "admin123")
    {
        var site = new Site();
        site.Get("Login.aspx");
        site.Post("txtLoginId", login, "txtPassword", password, "btnLogin", "Sign In");
        return site;
    }

    // A file's text, PDF streams inflated.
    public static string Text(HttpResponseMessage response)
    {
        var file = response.Content.ReadAsByteArrayAsync().Result;
        var text = Encoding.Latin1.GetString(file);
        // Only streams whose dictionary reads exactly /Length n/Filter/FlateDecode are inflated,
        // reading the n bytes that follow the stream keyword.
        return text + string.Concat(Regex.Matches(text, @"/Length (\d+)/Filter/FlateDecode>>stream\n").Select(m =>
            new StreamReader(new ZLibStream(new MemoryStream(file, m.Index + m.Length, int.Parse(m.Groups[1].Value)), CompressionMode.Decompress)).ReadToEnd()));
    }
}
