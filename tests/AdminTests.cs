/*
 * Drives the back office against the shared installed site: admin login, approving and deleting
 * shops and info, answering board posts, editing the fixed pages and backing up the database. Each
 * test logs in with Browser.Admin, acts through Tick or Submit, and then checks the effect from a
 * new Browser with no login or through the category counts. The database is shared by every test
 * class, so counts are compared before and after an action rather than as fixed numbers.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class AdminTests
{
    readonly Site site;
    public AdminTests(Site site) { this.site = site; }

    [Fact]
    public void AdminLoginShowsTheExpiryAlertThenTheBackOffice()
    {
        var b = new Browser();
        // The login page is fetched once and passed as page so the posted form carries that page's
        // own fields; the captcha value x is wrong on purpose.
        string page = b.Get("admin/login.aspx");
        Assert.Contains("验证码不对", b.Submit("admin/login.aspx", new() { ["user"] = "boss", ["pass"] = "secret", ["yan"] = "x" }, page: page));
        Assert.Contains("用户名或密码不对", b.Login("boss", "wrong", "admin/login.aspx"));
        // A refused login leaves no admin_name cookie behind.
        Assert.Null(b.Cookie("admin_name"));
        string ok = b.Login("boss", "secret", "admin/login.aspx");
        // A correct login answers with a script alert about the expired free period and then a
        // redirect to the frame page.
        Assert.Contains("免费使用期已过", ok);
        Assert.Contains("location.href='admin_from.aspx'", ok);
        Assert.Contains("admin_left.aspx", b.Get("admin/admin_from.aspx"));
        Assert.Contains("管理员：boss", b.Get("admin/admin_left.aspx"));
        Assert.Contains("网店联盟信息发布系统 后台管理 版本", b.Get("admin/admin_right.aspx"));
        // An admin_name cookie set by hand, without logging in, is refused: every back-office page
        // redirects to the no-permission message.
        var visitor = Browser.WithCookies("admin_name", "boss");
        foreach (string p in new[] { "admin_from", "admin_left", "admin_right", "admin_yanweb", "admin_adminweb", "admin_yaninfo", "admin_admininfo", "admin_adminbbs", "admin_adminother", "admin_backup", "admin_hbbs", "admin_editother" })
            Assert.StartsWith("<script language='javascript'>location.href='../message.aspx?mess=noroles'", visitor.Get("admin/" + p + ".aspx?bbs_id=1&other=1"));
    }

    [Fact]
    public void AdminDeletesPendingAndApprovedShopsLoweringTheCount()
    {
        // One shop stays pending; the other's owner logs in first so its web_id cookie can be
        // compared at the end.
        Browser.Register("3", "DropPending");
        var dropped = new Browser();
        dropped.Login(Browser.Register("3", "DropApproved"), "pw");
        var admin = Browser.Admin();
        // On the approval list Submit1 approves the ticked rows and Submit2 deletes them; on the
        // approved-shop list Submit1 deletes.
        admin.Tick("admin/admin_yanweb.aspx", "DropApproved", "Submit1");
        Assert.Contains("DropApproved", new Browser().Get("type_web_3.aspx"));
        // The menu count includes pending shops as well as approved ones, since deleting either
        // lowers it by one.
        int before = Browser.Count("type_web", "3");
        admin.Tick("admin/admin_yanweb.aspx", "DropPending", "Submit2");
        Assert.DoesNotContain("DropPending", admin.Get("admin/admin_yanweb.aspx"));
        Assert.Equal(before - 1, Browser.Count("type_web", "3"));
        admin.Tick("admin/admin_adminweb.aspx", "DropApproved", "Submit1");
        Assert.DoesNotContain("DropApproved", new Browser().Get("type_web_3.aspx"));
        Assert.Equal(before - 2, Browser.Count("type_web", "3"));
        var next = new Browser();
        next.Login(Browser.Register("3"), "pw");
        // A shop registered after the deletions gets a larger web_id than the deleted one, so that
        // id is not given to the newcomer.
        Assert.True(int.Parse(next.Cookie("web_id")) > int.Parse(dropped.Cookie("web_id")));
    }

    [Fact]
    public void AdminApprovesAndDeletesPendingInfo()
    {
        string user = Browser.Register("4");
        var member = new Browser();
        member.Login(user, "pw");
        // Both info posts start out pending and are hidden from the public category list until
        // approved.
        member.Submit("user_addinfo.aspx", new() { ["title"] = "KeepMe", ["type"] = "4", ["gq"] = "供应", ["info"] = "k" });
        member.Submit("user_addinfo.aspx", new() { ["title"] = "DropMe", ["type"] = "4", ["gq"] = "供应", ["info"] = "d" });
        var admin = Browser.Admin();
        Assert.Contains("KeepMe", admin.Get("admin/admin_yaninfo.aspx"));
        Assert.DoesNotContain("KeepMe", new Browser().Get("type_info_4.aspx"));
        admin.Tick("admin/admin_yaninfo.aspx", "KeepMe", "Submit1");
        Assert.Contains("KeepMe", new Browser().Get("type_info_4.aspx"));
        Assert.Contains("KeepMe", admin.Get("admin/admin_admininfo.aspx"));
        int before = Browser.Count("type_info", "4");
        // Deleting from the approval list redirects to the approved-info list and removes the post
        // from the member's own list too.
        Assert.Contains("location.href='admin_admininfo.aspx'", admin.Tick("admin/admin_yaninfo.aspx", "DropMe", "Submit2"));
        Assert.DoesNotContain("DropMe", member.Get("user_myinfo.aspx"));
        Assert.Equal(before - 1, Browser.Count("type_info", "4"));
    }

    [Fact]
    public void AdminRepliesToABoardMessage()
    {
        new Browser().Submit("bbs.aspx", new() { ["user"] = "Cat", ["info"] = "ReplyMe" });
        var admin = Browser.Admin();
        string list = admin.Get("admin/admin_adminbbs.aspx");
        // The post id is read from the reply link that sits just before the post's text in the
        // admin list.
        string id = Regex.Match(list, "admin_hbbs.aspx\\?bbs_id=(\\d+)\">回复</a></p><p>ReplyMe").Groups[1].Value;
        Assert.Contains("location.href='admin_adminbbs.aspx'", admin.Submit("admin/admin_hbbs.aspx?bbs_id=" + id, new() { ["hinfo"] = "Answered" }, "edit"));
        // The reply appears under the post with the admin prefix, followed by a digit.
        Assert.Matches("<p>ReplyMe</p><p>管理员回复：Answered \\d", new Browser().Get("bbs.aspx"));
    }

    [Fact]
    public void AdminEditsAnOtherPage()
    {
        var admin = Browser.Admin();
        Assert.Contains("admin_editother.aspx?other=2", admin.Get("admin/admin_adminother.aspx"));
        // Page 2's title field starts with the title the install gave it.
        Assert.Equal("联系我们", Browser.Fields(admin.Get("admin/admin_editother.aspx?other=2"))["title"]);
        Assert.Contains("location.href='admin_adminother.aspx'", admin.Submit("admin/admin_editother.aspx?other=2", new() { ["title"] = "Contact", ["info"] = "<b>Mail us</b>" }, "edit"));
        // The same form posted with no admin login; the public page afterwards still shows the
        // admin's values, so this post has no effect.
        new Browser().Submit("admin/admin_editother.aspx?other=2", new() { ["title"] = "Visitor", ["info"] = "v" }, "edit");
        string page = new Browser().Get("other.aspx?other=2");
        Assert.Contains("<h2>Contact</h2>", page);
        Assert.Contains("<b>Mail us</b>", page);
    }

    [Fact]
    public void AdminBacksUpTheDatabase()
    {
        // A backup request with no admin login comes first, so the empty App_Data check below also
        // shows it wrote no file.
        new Browser().Submit("admin/admin_backup.aspx", new() { ["sql_name"] = "quaravio" }, "save");
        var admin = Browser.Admin();
        Assert.Contains("备份失败", admin.Submit("admin/admin_backup.aspx", new() { ["sql_name"] = "other" }, "save"));
        Assert.Empty(Directory.GetFiles(Path.Combine(site.Dir, "App_Data"), "*.bak"));
        Assert.Contains("备份成功", admin.Submit("admin/admin_backup.aspx", new() { ["sql_name"] = "quaravio" }, "save"));
        string bak = Assert.Single(Directory.GetFiles(Path.Combine(site.Dir, "App_Data"), "*.bak"));
        // The backup file is named by fourteen digits only.
        Assert.Matches("^\\d{14}\\.bak$", Path.GetFileName(bak));
        Assert.True(new FileInfo(bak).Length > 0);
    }
}
