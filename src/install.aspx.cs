/*
 * Runs a one-time setup. The first request shows the contents of quaravio.sql in a form field. The
 * submit handler writes the form's server, database, user and password into the Conn connection
 * string in Web.config, runs the script and sets the admin account. It then deletes the installer
 * page and the script and redirects to the admin login. Any exception in the handler ends in a
 * single failure alert, and steps already done are not undone.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Xml;
public partial class install : System.Web.UI.Page
{
    private Conn conn1 = new Conn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            StreamReader sr = new StreamReader(Server.MapPath("quaravio.sql"), System.Text.Encoding.Default);
            this.cndiansql.Value = sr.ReadToEnd();
            sr.Close();
        }
    }
    protected void Submit1_ServerClick(object sender, EventArgs e)
    {
        try
        {
            String url = Server.MapPath("Web.config");
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the XML loader from fetching external entities or DTDs while
            // reading Web.config.
            doc.XmlResolver = null;
            doc.Load(url);
            XmlNodeList nodes = doc.DocumentElement.ChildNodes;//获取到configuration节点 
            foreach (XmlElement element in nodes)
            {
                if (element.Name.ToLower() == "connectionstrings")
                {
                    XmlNodeList subNodes = element.ChildNodes;//获取到connectionStrings的子节点 
                    if (subNodes.Count > 0)
                        foreach (XmlElement el in subNodes)//遍历connectionStrings的子节点 
                        {
                            // Only the add element named Conn is rewritten; other connection
                            // strings keep their values.
                            switch (el.Attributes["name"].InnerXml)//取得add node的name的属性内容 
                            {
                                case "Conn":
                                    el.Attributes["connectionString"].Value = "Server=" + this.local_ip.Value + ";Database=" + this.local_name.Value + ";User ID=" + this.local_user.Value + ";Password=" + this.local_pass.Value + "";
                                    break;
                                default:
                                    break;
                            }
                        }
                }
            }
            doc.Save(url);//保存更改 
            string iname = Clean.Encode(this.name.Value);
            // HashPasswordForStoringInConfigFile with md5 yields the hash as uppercase hex, taken
            // after Clean.Encode.
            string ipass = FormsAuthentication.HashPasswordForStoringInConfigFile("" + Clean.Encode(this.pass.Value).ToString() + "", "md5");
            string sql = File.ReadAllText(Server.MapPath("quaravio.sql"), System.Text.Encoding.Default);
            // Updates the admin row with id 100, so the script must create that row first; single
            // quotes in the name are doubled.
            string sql2 = "update admin set admin_name='" + iname.Replace("'", "''") + "',admin_pass='" + ipass + "' where admin_id=100";
            conn1.Cmd(sql);
            conn1.Cmd(sql2);
            Jscript.Alert("安装程序成功，你的管理员名： " + this.name.Value + " 密码：" + this.pass.Value + " ，点击确定删除安装文件并登录后台！");
            File.Delete(Server.MapPath("install.aspx"));
            File.Delete(Server.MapPath("quaravio.sql"));
            Jscript.Url("admin/login.aspx");
        }
        catch
        {
            Jscript.Alert("安装数据库时失败！");
        }
    }
}
