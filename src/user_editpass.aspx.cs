/*
 * Changes the logged-in user's password. Without both login cookies the request goes to login with
 * go=user_editpass. On first load the name field shows the URL-decoded cookie user name. Submit
 * hashes the new encoded password with MD5, updates the web row whose web_id comes from the
 * cookie, shows an alert and reloads the page.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public partial class user_editpass : System.Web.UI.Page
{

    Conn conn1 = new Conn();


    protected void Page_PreInit(Object sender, System.EventArgs e)
    {
        Page.Theme = Skin.skin();
    }
  
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (Request.Cookies["web_user"] == null || Request.Cookies["web_id"] == null)
        {
            Jscript.Url("login.aspx?go=user_editpass");            
        }
        else
        {
            if (!Page.IsPostBack)
            {
                int web_id = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));
                user.Value = Server.UrlDecode(Request.Cookies["web_user"].Value.ToString()); 
            }
        }
    }




    protected void Submit1_ServerClick(object sender, System.EventArgs e)
    {
        //修改密码
        int web_id = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value));
        // This uses the same Clean.Encode then MD5 steps as addweb.aspx, so both pages produce the
        // same hash for the same input.
        string web_pass = FormsAuthentication.HashPasswordForStoringInConfigFile("" + Clean.Encode(pass.Value).ToString() + "", "md5");      
        conn1.Cmd("update web set web_pass='" + web_pass + "' where web_id='" + web_id + "'");
        Jscript.Alert("密码修改成功！");
        Jscript.Url("user_editpass.aspx");        
    }

}
