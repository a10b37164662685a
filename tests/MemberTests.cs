/*
 * Covers member accounts end to end through Browser: registering a shop, logging in with captcha
 * and password, editing the shop page, posting and editing info, and changing the password. Each
 * test registers its own users with Browser.Register so names never clash in the shared database,
 * and checks the results through public pages, the admin lists and the category counts.
 */
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class MemberTests
{
    public MemberTests(Site site) { }

    [Fact]
    public void RegisteringSavesAPendingShopRaisesTheCountAndRefusesATakenName()
    {
        var b = new Browser();
        // The count is read before registering so the check holds whatever earlier tests added to
        // category 3.
        int before = Browser.Count("type_web", "3");
        string user = Browser.Register("3", "NewShop");
        Assert.Equal(before + 1, Browser.Count("type_web", "3"));
        // A new shop is pending: hidden from the public list but shown on the admin approval list.
        Assert.DoesNotContain("NewShop", b.Get("type_web_3.aspx"));
        Assert.Contains("NewShop", Browser.Admin().Get("admin/admin_yanweb.aspx"));
        // Registering the same user name again is refused and the count stays one above the start.
        string again = b.Submit("addweb.aspx", new() { ["user"] = user, ["pass"] = "pw", ["type"] = "3" });
        Assert.Contains("此用户名已经被注册", again);
        Assert.Equal(before + 1, Browser.Count("type_web", "3"));
    }

    [Fact]
    public void LoginChecksCaptchaAndPasswordAndFollowsGo()
    {
        string user = Browser.Register("4");
        var b = new Browser();
        string page = b.Get("login.aspx");
        // Prefixing 1 to the shown digits makes the captcha wrong while the password is right.
        Assert.Contains("验证码不对", b.Submit("login.aspx", new() { ["user"] = user, ["pass"] = "pw", ["yan"] = "1" + Browser.Captcha(page) }, page: page));
        Assert.Contains("用户名和密码不对", b.Login(user, "wrong"));
        Assert.Null(b.Cookie("web_id"));
        Assert.Contains("location.href='user_editweb.aspx'", b.Login(user, "pw"));
        Assert.Equal(user, b.Cookie("web_user"));
        // The go parameter chooses the page the login redirects to.
        Assert.Contains("location.href='user_myinfo.aspx'", b.Login(user, "pw", "login.aspx?go=user_myinfo"));
        // Hand-set web_id and web_user cookies alone do not pass the member check: each member
        // page redirects to login with go set to its own name.
        var visitor = Browser.WithCookies("web_id", b.Cookie("web_id"), "web_user", user);
        foreach (string p in new[] { "user_editweb", "user_addinfo", "user_myinfo", "user_editpass" })
            Assert.Contains("location.href='login.aspx?go=" + p + "'", visitor.Get(p + ".aspx"));
        // A password change posted by that visitor does not take effect, so the new password is
        // refused.
        visitor.Submit("user_editpass.aspx", new() { ["pass"] = "set" });
        Assert.Contains("用户名和密码不对", new Browser().Login(user, "set"));
    }

    [Fact]
    public void MemberEditsShopPostsAndEditsInfoAndChangesPassword()
    {
        string user = Browser.Register("4", "MineShop");
        var b = new Browser();
        b.Login(user, "pw");
        string webId = b.Cookie("web_id");
        // The shop text is posted as HTML and comes back unencoded both on the shop page and in
        // the edit form's textarea.
        b.Submit("user_editweb.aspx", new() { ["name"] = "Renamed", ["dress"] = "浙江", ["info"] = "<p>Our <b>shop</b></p>" });
        string shop = b.Get("users_" + webId + ".aspx");
        Assert.Contains("<h2>Renamed</h2>", shop);
        Assert.Contains("地区：浙江", shop);
        Assert.Contains("<div class=\"info\"><p>Our <b>shop</b></p></div>", shop);
        Assert.Equal("<p>Our <b>shop</b></p>", Browser.Fields(b.Get("user_editweb.aspx"))["info"]);

        int infosBefore = Browser.Count("type_info", "4");
        b.Submit("user_addinfo.aspx", new() { ["title"] = "Apples", ["type"] = "4", ["gq"] = "供应", ["info"] = "red" });
        Assert.Equal(infosBefore + 1, Browser.Count("type_info", "4"));
        string mine = b.Get("user_myinfo.aspx");
        Assert.Contains("验证中", mine);
        // The edit link is HTML-encoded in the list, so &amp; is turned back into & before it is
        // requested.
        string edit = Regex.Match(mine, "user_editinfo.aspx\\?info=\\d+&amp;web=" + webId).Value.Replace("&amp;", "&");
        Assert.Equal("Apples", Browser.Fields(b.Get(edit))["title"]);
        b.Submit(edit, new() { ["title"] = "Pears", ["gq"] = "求购" });
        Assert.Contains(">Pears<", b.Get("user_myinfo.aspx"));
        var other = new Browser();
        other.Login(Browser.Register("4"), "pw");
        string otherEdit = edit.Replace("web=" + webId, "web=" + other.Cookie("web_id"));
        // Another member who swaps in their own web id sees an empty form, and their post does not
        // change the first member's title.
        Assert.Empty(Browser.Fields(other.Get(otherEdit))["title"]);
        other.Submit(otherEdit, new() { ["title"] = "Taken", ["gq"] = "求购" });
        Assert.Contains(">Pears<", b.Get("user_myinfo.aspx"));
        // A web id that does not belong to the logged-in member gets the no-permission message.
        Assert.Contains("mess=noroles", b.Get(edit.Replace("web=" + webId, "web=" + (int.Parse(webId) + 1))));

        Assert.Contains("密码修改成功", b.Submit("user_editpass.aspx", new() { ["pass"] = "newpw" }));
        Assert.Contains("用户名和密码不对", new Browser().Login(user, "pw"));
        Assert.Contains("user_editweb.aspx", new Browser().Login(user, "newpw"));
    }
}
