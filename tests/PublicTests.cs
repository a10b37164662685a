/*
 * Checks the pages any visitor sees: the start page, paged category lists, info and shop pages,
 * the board, the fixed and message pages, and the skin fallback. ApprovedShopWithInfo builds the
 * usual starting point by registering a shop, posting one info and approving both from the admin
 * lists. Output is checked as literal HTML fragments, including how titles are encoded while body
 * text is shown as HTML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class PublicTests
{
    public PublicTests(Site site) { }

    // A shop and one of its info, both approved by the admin.
    public static (Browser member, string webId, string infoId) ApprovedShopWithInfo(string type, string shop, string title, string body)
    {
        // The member logs in as the registered user to post, and the info id is read from the
        // first view link on that member's list.
        string user = Browser.Register(type, shop);
        var member = new Browser();
        member.Login(user, "pw");
        member.Submit("user_addinfo.aspx", new() { ["title"] = title, ["type"] = type, ["gq"] = "求购", ["info"] = body });
        string infoId = Regex.Match(member.Get("user_myinfo.aspx"), "info_info.aspx\\?info=(\\d+)").Groups[1].Value;
        var admin = Browser.Admin();
        admin.Tick("admin/admin_yanweb.aspx", shop, "Submit1");
        // Ticks the info row by its id followed by the closing quote, so only that post is
        // approved even when other rows share the title.
        admin.Tick("admin/admin_yaninfo.aspx", "info=" + infoId + "\"", "Submit1");
        return (member, member.Cookie("web_id"), infoId);
    }

    [Fact]
    public void StartPageShowsApprovedShopsAndInfoCategoriesNoticeAndAds()
    {
        var (_, webId, infoId) = ApprovedShopWithInfo("1", "StartShop", "StartInfo", "x");
        string page = new Browser().Get("default.aspx");
        Assert.Contains("<a href=\"users_" + webId + ".aspx\">StartShop</a>", page);
        Assert.Contains("<a href=\"info_info.aspx?info=" + infoId + "\">StartInfo</a>", page);
        // Category 1 is registered only by this test, so both its shop and info counts are one.
        Assert.Contains("服装鞋帽 <a href=\"type_web_1.aspx\">网店(1)</a> <a href=\"type_info_1.aspx\">信息(1)</a>", page);
        Assert.Contains("欢迎登记您的网店", page);
        Assert.Contains("推荐：诚信网店", page);
        Assert.Contains("广告位招租", page);
        Assert.Contains("<title>网店联盟信息发布系统_Powered by:www.quaravio.cn</title>", page);
    }

    [Fact]
    public void CategoryListsPageThirtyAtATime()
    {
        // Registers 31 shops in category 5, one more than a page holds.
        for (int i = 0; i < 31; i++) Browser.Register("5", "PageShop" + i);
        var admin = Browser.Admin();
        // Three passes of Tick; the checks below need all 31 shops approved.
        for (int i = 0; i < 3; i++) admin.Tick("admin/admin_yanweb.aspx", "PageShop", "Submit1");
        var b = new Browser();
        string first = b.Get("type_web_5.aspx");
        Assert.Equal(30, Regex.Matches(first, ">PageShop\\d+<").Count);
        // The pager call gives the current page and the page count: 31 shops at 30 a page make
        // page 1 of 2.
        Assert.Contains("pager('type_web_5.aspx?',1,2)", first);
        string second = b.Get("type_web_5.aspx?page=2");
        // The second page holds only the first shop registered, so the list runs newest first.
        Assert.Equal(new[] { ">PageShop0<" }, Regex.Matches(second, ">PageShop\\d+<").Select(m => m.Value));
        Assert.Contains("pager('type_web_5.aspx?',2,2)", second);
        // A category with no approved info shows page 1 of 0.
        Assert.Contains("pager('type_info_5.aspx?',1,0)", b.Get("type_info_5.aspx"));
    }

    [Fact]
    public void InfoAndShopPagesShowEncodedTextHtmlBodyAndEmailOnlyToMembers()
    {
        var (member, webId, infoId) = ApprovedShopWithInfo("2", "InfoShop", "Tom's <b> & co", "<em>fresh</em>");
        var visitor = new Browser();
        string info = visitor.Get("info_info.aspx?info=" + infoId);
        // The title is HTML-encoded while the info body is written out as HTML.
        Assert.Contains("<h2>Tom&#39;s &lt;b&gt; &amp; co</h2>", info);
        Assert.Contains("<div class=\"info\"><em>fresh</em></div>", info);
        Assert.Contains("<a href=\"type_info_2.aspx\">数码家电</a> 供求：求购", info);
        Assert.Contains("href=\"info_info.aspx?info=" + infoId + "\"", visitor.Get("type_info_2.aspx"));
        string shop = visitor.Get("users_" + webId + ".aspx");
        Assert.Contains("<h2>InfoShop</h2>", shop);
        // A visitor sees a login prompt in place of the email, while the logged-in member sees the
        // address.
        Assert.Contains("登录后可见", shop);
        Assert.Contains("info_info.aspx?info=" + infoId, shop);
        Assert.Contains("pager('users_" + webId + ".aspx?',1,1)", shop);
        Assert.Contains("@mail.test", member.Get("users_" + webId + ".aspx"));
    }

    [Fact]
    public void BoardShowsPostsEncodedNewestFirst()
    {
        var b = new Browser();
        b.Submit("bbs.aspx", new() { ["user"] = "Ann", ["info"] = "first" });
        Assert.Contains("location.href='bbs.aspx'", b.Submit("bbs.aspx", new() { ["user"] = "Bob", ["info"] = "it's <b>&" }));
        string page = b.Get("bbs.aspx");
        Assert.Contains("<p>it&#39;s &lt;b&gt;&amp;</p>", page);
        // The later post appears above the earlier one.
        Assert.True(page.IndexOf("it&#39;s") < page.IndexOf("<p>first</p>"));
    }

    [Fact]
    public void OtherAndMessagePagesAndListsWithoutTheirId()
    {
        var b = new Browser();
        Assert.Contains("<h2>使用帮助</h2>", b.Get("other.aspx?other=3"));
        var texts = new Dictionary<string, string> { ["nologin"] = "请先注册或登录", ["nourl"] = "请不要在地址栏输入字符", ["exitlogin"] = "你已经安全退出本站", ["noroles"] = "对不起，你没有权限操作" };
        foreach (var t in texts) Assert.Contains(t.Value, b.Get("message.aspx?mess=" + t.Key));
        // List and detail pages requested without their id redirect to the message page.
        foreach (string page in new[] { "type_web.aspx", "type_info.aspx", "info_info.aspx", "other.aspx" })
            Assert.Contains("location.href='message.aspx?mess=nourl'", b.Get(page));
    }

    [Fact]
    public void AMissingSkinFallsBackToTheConfiguredOne()
    {
        // An unknown skin cookie still gives a full page with the site heading and page 2's title.
        string page = Browser.WithCookies("skin", "nosuchskin").Get("other.aspx?other=1");
        Assert.Contains("<h1>网店联盟信息发布系统</h1>", page);
        Assert.Contains("<h2>关于我们</h2>", page);
    }
}
