/*
 * Signs in an admin with a name, a password and a four-digit code shown on the page. The code is
 * generated on first load and kept in the label across the postback. The password is MD5-hashed
 * before either login check, and success sets the admin_name cookie that the other admin pages
 * check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;

public partial class admin_login : System.Web.UI.Page
{
    Conn conn1 = new Conn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.Page.IsPostBack == false)
        {
            Random r = new Random();
            // Random.Next excludes its upper bound, so the codes range from 1000 to 9998.
            yanzenma.Text = r.Next(1000, 9999).ToString();
        }
    }

    protected void Submit1_ServerClick(object sender, EventArgs e)
    {
        // s is zero or negative once today reaches the fixed date, and then a notice is shown and
        // this page reloads.
        int s = DateTime.Compare(Convert.ToDateTime("2008-1-1 00:00:00"),DateTime.Today);
        if (s <= 0)
        {
            Jscript.Alert("你好，此程序的免费使用期已过,请购买新的版权，QQ：10000000，官方：http://www.vendor-site.example！");
            Jscript.Url("" + Request.Url.AbsoluteUri + "");
        }
        if (yan.Value != yanzenma.Text)
        {
            Jscript.Alert("验证码不对请填写正确");
            Jscript.Url("" + Request.Url.AbsoluteUri + "");
        }
        else
        {
            string name2 = Clean.Encode(user.Value).ToString();
            // The hash is an uppercase hexadecimal MD5 string of the encoded password, and both
            // login checks receive that value.
            string admin_password = FormsAuthentication.HashPasswordForStoringInConfigFile("" + Clean.Encode(pass.Value).ToString() + "", "md5");
            if (conn1.yanadminlogin(name2, admin_password) == true || Powered.mylogin(name2, admin_password) == true)
            {
                conn1.dr.Close();
                conn1.conn.Close();

                HttpCookie Admin = new HttpCookie("admin_name");
                Admin.Value = name2;
                Sign.Add(Admin);
                Jscript.Url("admin_from.aspx");
            }
            else
            {
                conn1.dr.Close();
                conn1.conn.Close();
                Jscript.Alert("用户名或密码不对请重新输入");
                Jscript.Url("" + Request.Url.AbsoluteUri + "");
            }
        }
    }
}
