/*
 * Checks the installer's outcome: the shared fixture's install response, its cleanup of the
 * installer files and its rewritten Web.config, plus a second site whose database cannot be
 * reached.
 */
using System.IO;
using Xunit;

[Collection("site")]
public class InstallTests
{
    readonly Site site;
    public InstallTests(Site site) { this.site = site; }

    [Fact]
    public void InstallCreatesTheDatabaseSetsTheAdminAndDeletesItsFiles()
    {
        Assert.Contains("安装程序成功", site.Install);
        Assert.Contains("location.href='admin/login.aspx'", site.Install);
        Assert.False(File.Exists(Path.Combine(site.Dir, "install.aspx")));
        Assert.False(File.Exists(Path.Combine(site.Dir, "quaravio.sql")));
        // The connection string names the test database port that Site wrote into Web.config.
        Assert.Contains("Server=127.0.0.1,14391;Database=quaravio", File.ReadAllText(Path.Combine(site.Dir, "Web.config")));
        Assert.Equal("boss", Browser.Admin().Cookie("admin_name"));
    }

    [Fact]
    public void InstallWithAnUnreachableDatabaseFailsAndKeepsItsFiles()
    {
        // Port 8092 keeps this site apart from the shared one; conn 1 points Web.config at port 1
        // while the database listens on 14392, so install fails. Disposing stops it and deletes
        // its copy.
        using var broken = new Site(8092, "14392", "1");
        Assert.Contains("安装数据库时失败", broken.Install);
        Assert.True(File.Exists(Path.Combine(broken.Dir, "install.aspx")));
        Assert.True(File.Exists(Path.Combine(broken.Dir, "quaravio.sql")));
    }
}
