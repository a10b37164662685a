/*
 * Login page: the first load shows a random four-digit code, and the submit handler checks it. It
 * then looks the user up by encoded name and by the MD5 hash of the encoded password. On success
 * it writes signed web_id and web_user cookies through Sign.Add and redirects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class login : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlInputText user;
    protected System.Web.UI.HtmlControls.HtmlInputPassword pass;
    protected System.Web.UI.HtmlControls.HtmlInputText yan;
    protected System.Web.UI.WebControls.Label yanzenma;
    protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    Conn conn1 = new Conn();
    protected void Page_PreInit(object sender, System.EventArgs e)
    {
        this.Page.Theme = Skin.skin();
    }
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            byte[] yanbytes = new byte[4];
            using (System.Security.Cryptography.RNGCryptoServiceProvider yanr = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                yanr.GetBytes(yanbytes);
            }
            // A uint mod 8999 lies between 0 and 8998, so the code runs from 1000 to 9998; for
            // example, 20000 % 8999 = 2002 gives 3002. The label keeps its text in view state, so
            // the postback compares against the same code.
            yanzenma.Text = (1000 + (int)(BitConverter.ToUInt32(yanbytes, 0) % 8999)).ToString();
        }
    }

    protected void Submit1_ServerClick(object sender, System.EventArgs e)
    {


        string web_user = Clean.Encode(user.Value).ToString();
        // The password is encoded like the user name, then hashed to uppercase hex MD5, which must
        // equal the stored web_pass.
        string web_pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(("" + (Clean.Encode(pass.Value).ToString()) + ""), "md5");
        if (yan.Value != yanzenma.Text)
        {
            Jscript.Alert("验证码不对请填写正确！");
            Jscript.Url("login.aspx");
            return;

        }
        conn1.Xiandatadr("select web_id,web_user,web_pass from web where web_user=@user and web_pass=@pass", new SqlParameter("@user", web_user), new SqlParameter("@pass", web_pass));
        if (conn1.dr.Read())
        {
            int web_id = Convert.ToInt32(conn1.dr[0].ToString());
            conn1.dr.Close();
            conn1.conn.Close();
            HttpCookie webid = new HttpCookie("web_id");
            webid.Value = web_id.ToString();
            Sign.Add(webid);

            HttpCookie webuser = new HttpCookie("web_user");
            // URL-encoded before storing, and Skin.head decodes it again for display.
            webuser.Value = Server.UrlEncode ( web_user.ToString());
            Sign.Add(webuser);
            // go is used only when it is made entirely of word characters: go=users leads to
            // users.aspx, while a value containing / or . falls back to user_editweb.aspx.
            if (Request.QueryString["go"] == null || !System.Text.RegularExpressions.Regex.IsMatch(Request.QueryString["go"], @"^\w+$"))
            {
                Jscript.Url("user_editweb.aspx");
            }
            else
            {
                Jscript.Url("" + Request.QueryString["go"] + ".aspx");
            }
  
        }
        else
        {
            conn1.dr.Close();
            conn1.conn.Close();
            Jscript.Alert("用户名和密码不对，请重新输入！");
            Jscript.Url("login.aspx");
        }

    }
}
