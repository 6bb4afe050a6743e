/*
 * Tests share one running site and run one at a time because of the assembly attribute below. Post
 * reads its fields as name, value pairs. AdminSignIn must run before AdminPost, because it stores
 * the anti-forgery token that AdminPost appends.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// A browser on the site that test.sh starts (SITE_URL): its own cookies, no automatic redirects.
public class Site
{
    public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:18080/";

    /// <summary>
    /// Walks up from the folder holding the test binaries to the first folder that contains
    /// site.sh, and returns its path.
    /// </summary>
    public static string Root
    {
        get
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "site.sh"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    public readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(Url),
        Timeout = TimeSpan.FromMinutes(3),
    };

    public async Task<HttpResponseMessage> Get(string path) => await Client.GetAsync(path);

    public async Task<HttpResponseMessage> Post(string path, params string[] fields)
    {
        var form = new List<KeyValuePair<string, string>>();
        // Fields are taken in pairs, so Post("p", "a", "1", "b", "2") sends a=1 and b=2. An odd
        // count throws when the last value is read.
        for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
        return await Client.PostAsync(path, new FormUrlEncodedContent(form));
    }

    public async Task<string> Page(string path) => await (await Get(path)).Content.ReadAsStringAsync();

    // Signs up, with a picture named me.jpg holding the given text when there is one.
    public async Task<string> SignUp(string name, string email, string type, string picture = null)
    {
        var form = new MultipartFormDataContent();
        // Every account signs up with the password pw, which is also SignIn's default.
        foreach (var field in new[] { ("name", name), ("Email", email), ("Description", "about " + name), ("Password", "pw"), ("type", type) })
            form.Add(new StringContent(field.Item2), field.Item1);
        // The picture part is plain text content sent under the file name me.jpg.
        if (picture != null) form.Add(new StringContent(picture), "Picture", "me.jpg");
        return Location(await Client.PostAsync("Home/adduser", form));
    }

    public async Task<string> SignIn(string email, string password = "pw") =>
        Location(await Post("Home/signin_verification", "Email", email, "Password", password));

    // The admin's changes are posted with the anti-forgery field of the admin's pages.
    private string token;

    public async Task<string> AdminSignIn()
    {
        string to = Location(await Post("admin/signin_verification", "Email", "admin@final.local", "Password", "admin123"));
        // The token is read from the hidden field on admin/deletion, the page the admin's sign-in
        // leads to.
        token = Match(await Page("admin/deletion"), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"");
        return to;
    }

    /// <summary>
    /// Adds the stored token to the end as one more name, value pair.
    /// </summary>
    public async Task<HttpResponseMessage> AdminPost(string path, params string[] fields) =>
        await Post(path, [.. fields, "__RequestVerificationToken", token]);

    // The first group of pattern in text, e.g. an id in a table.
    public static string Match(string text, string pattern) => Regex.Match(text, pattern).Groups[1].Value;

    /// <summary>
    /// Returns null when the response has no Location header.
    /// </summary>
    public static string Location(HttpResponseMessage response) => response.Headers.Location?.OriginalString;
}
