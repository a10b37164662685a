/*
 * Builds and runs the site every test class talks to: the collection definition gives every class
 * in the site collection one shared Site, and parallelization is turned off for the assembly so
 * tests run one after another against one database. Site copies the source to a temp directory,
 * rewrites the connection port, starts it with start.sh, waits for the installer page and submits
 * it once, keeping the response in Install. Browser is the HTTP client the tests use: it keeps
 * cookies, refills a page's form fields before posting, and wraps login, admin login,
 * registration, list ticking and the menu counts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A copy of the site, started by the README's start command and installed through install.aspx.
public class Site : IDisposable
{
    /// <summary>
    /// Base address of the shared site; Cookie and WithCookies always use it.
    /// </summary>
    public const string Url = "http://127.0.0.1:8091/";
    /// <summary>
    /// A fresh directory name per Site, built from a new GUID, so two sites never share files.
    /// </summary>
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "quaravio-test-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Response of the install form post, kept for the install tests.
    /// </summary>
    public string Install;
    Process start;

    /// <summary>
    /// The shared site listens on 8091 and names the same port its database listens on.
    /// </summary>
    public Site() : this(8091, "14391", "14391") { }

    // dbPort: where the stand-in listens; conn: the port that Web.config and the install form name.
    internal Site(int port, string dbPort, string conn)
    {
        // Walks up from the test binaries until a directory holding start.sh is found; it is the
        // root passed as the working directory.
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
        // Database files and build output are left out of the copy.
        Copy(Path.Combine(root, "src"), Dir);
        // The shipped port 14330 is replaced in both files before the site starts, so install and
        // later requests use conn.
        foreach (string f in new[] { "Web.config", "install.aspx" })
            File.WriteAllText(Path.Combine(Dir, f), File.ReadAllText(Path.Combine(Dir, f)).Replace("14330", conn));
        // start.sh gets the copy's directory, the web port and the database port.
        start = Process.Start(new ProcessStartInfo("sh", $"start.sh \"{Dir}\" {port} {dbPort}") { WorkingDirectory = root });
        var b = new Browser($"http://127.0.0.1:{port}/");
        for (int i = 0; ; i++)
        {
            // On a refused connection, .Result throws AggregateException, which is swallowed; the
            // site counts as up only once the installer page holds its marker text.
            try { if (b.Get("install.aspx").Contains("cndiansql")) break; } catch (AggregateException) { }
            // Gives up after about 121 tries a second apart.
            if (i > 120) throw new Exception("the site did not start");
            Thread.Sleep(1000);
        }
        // The install form is posted once, creating the admin account that Browser.Admin logs in
        // with.
        Install = b.Submit("install.aspx", new() { ["name"] = "boss", ["pass"] = "secret" });
    }

    /// <summary>
    /// Recursive copy: files except .db files, then every subdirectory except obj and bin.
    /// </summary>
    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from).Where(f => !f.EndsWith(".db"))) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (string d in Directory.GetDirectories(from).Where(d => Path.GetFileName(d) != "obj" && Path.GetFileName(d) != "bin")) Copy(d, Path.Combine(to, Path.GetFileName(d)));
    }

    public void Dispose()
    {
        // Sends TERM to the start.sh process and waits for kill to finish, then gives the script
        // up to ten seconds to exit before the copy is deleted.
        Process.Start("kill", "-TERM " + start.Id).WaitForExit();
        start.WaitForExit(10000);
        Directory.Delete(Dir, true);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

// A browser: keeps cookies, posts a page's form with its view state, reads the captcha the page shows.
public class Browser
{
    /// <summary>
    /// Shared with the handler, so cookies the site sets are kept across requests and can also be
    /// added by hand.
    /// </summary>
    public readonly CookieContainer Cookies = new CookieContainer();
    readonly HttpClient client;
    /// <summary>
    /// Without a url it talks to the shared site on 8091.
    /// </summary>
    public Browser(string url = Site.Url) { client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(url) }; }

    public string Get(string url) => Read(client.GetAsync(url).Result);

    /// <summary>
    /// The body is decoded as UTF-8 whatever charset the response declares.
    /// </summary>
    static string Read(HttpResponseMessage r) => System.Text.Encoding.UTF8.GetString(r.Content.ReadAsByteArrayAsync().Result);

    public string Submit(string url, Dictionary<string, string> values, string button = "Submit1", string page = null)
    {
        // The form comes from page when given, which saves a request and keeps the same captcha;
        // otherwise the url is fetched first.
        var form = Fields(page ?? Get(url));
        foreach (var v in values) form[v.Key] = v.Value;
        // Only the chosen button is posted, with any value, so the server sees that button as
        // pressed; other buttons are never posted because Fields skips them.
        form[button] = "x";
        return Read(client.PostAsync(url, new FormUrlEncodedContent(form)).Result);
    }

    public static Dictionary<string, string> Fields(string page)
    {
        var form = new Dictionary<string, string>();
        // The attribute part allows quoted values holding >, so such inputs are not cut short.
        foreach (Match m in Regex.Matches(page, "<input((?:[^>\"]|\"[^\"]*\")*)>"))
        {
            var a = Regex.Matches(m.Groups[1].Value, "(\\w+)=\"([^\"]*)\"").ToDictionary(x => x.Groups[1].Value, x => WebUtility.HtmlDecode(x.Groups[2].Value));
            // Submit buttons and checkboxes are left out, so only the button Submit names and the
            // boxes Tick sets are posted.
            if (a.ContainsKey("name") && a.GetValueOrDefault("type") != "submit" && a.GetValueOrDefault("type") != "checkbox")
                form[a["name"]] = a.GetValueOrDefault("value", "");
        }
        foreach (Match m in Regex.Matches(page, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            // A select posts its selected option, or its first option when none is marked
            // selected.
            var o = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"");
            if (!o.Success) o = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(o.Groups[1].Value);
        }
        // Textarea content is HTML-decoded, so an encoded text comes back as the raw text that was
        // saved.
        foreach (Match m in Regex.Matches(page, "<textarea name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        return form;
    }

    /// <summary>
    /// Reads the digits the page shows in the yanzenma element; an empty string when there are
    /// none.
    /// </summary>
    public static string Captcha(string page) => Regex.Match(page, "id=\"yanzenma\">(\\d+)<").Groups[1].Value;

    public string Login(string user, string pass, string url = "login.aspx")
    {
        string page = Get(url);
        return Submit(url, new() { ["user"] = user, ["pass"] = pass, ["yan"] = Captcha(page) }, page: page);
    }

    public static Browser Admin()
    {
        var b = new Browser();
        b.Login("boss", "secret", "admin/login.aspx");
        return b;
    }

    static int users;
    // Registers a shop through addweb.aspx and returns its user name.
    public static string Register(string type, string name = "Shop")
    {
        // A process-wide counter keeps names distinct within a run; for example the third call
        // might give u3_41275.
        string user = "u" + Interlocked.Increment(ref users) + "_" + Environment.TickCount64 % 100000;
        // Every shop gets password pw and an email at mail.test, which the login and shop page
        // tests rely on.
        new Browser().Submit("addweb.aspx", new() { ["user"] = user, ["pass"] = "pw", ["email"] = user + "@mail.test", ["name"] = name, ["url"] = "http://shop.test", ["type"] = type, ["info"] = "about" });
        return user;
    }

    // Ticks the rows of an admin list whose text holds `match` and presses the button.
    public string Tick(string url, string match, string button)
    {
        string page = Get(url);
        var values = new Dictionary<string, string>();
        // Each table row whose HTML holds match gets its checkbox ending in xuan set to on; with
        // no matching row the button is posted with nothing ticked.
        foreach (Match row in Regex.Matches(page, "<tr>(.*?)</tr>", RegexOptions.Singleline))
            if (row.Value.Contains(match))
                values[Regex.Match(row.Value, "name=\"([^\"]*xuan)\"").Groups[1].Value] = "on";
        return Submit(url, values, button, page);
    }

    // The count that the category menu shows beside a category: list is "type_web" (shops) or "type_info" (info).
    public static int Count(string list, string type) =>
        int.Parse(Regex.Match(new Browser().Get("type_web_" + type + ".aspx"), list + "_" + type + ".aspx\">" + (list == "type_web" ? "网店" : "信息") + "\\((\\d+)\\)").Groups[1].Value);

    /// <summary>
    /// Returns null when no cookie of that name was set.
    /// </summary>
    public string Cookie(string name) => Cookies.GetCookies(new Uri(Site.Url))[name]?.Value;

    // A visitor whose cookies are set by hand.
    public static Browser WithCookies(params string[] nameValues)
    {
        var b = new Browser();
        // Arguments are read as name, value pairs, so the count must be even.
        for (int i = 0; i < nameValues.Length; i += 2) b.Cookies.Add(new Uri(Site.Url), new Cookie(nameValues[i], nameValues[i + 1]));
        return b;
    }
}
