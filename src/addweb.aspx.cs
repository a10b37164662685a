/*
 * Registers a new site account from the posted form fields. On first load the type dropdown is
 * filled from the type table. On submit each field goes through Clean.Encode, the password is
 * hashed, and conn1.yanuser decides whether the user name is taken. Both branches close conn1's
 * reader and connection. A free name leads to an info insert plus a type_websum increment for the
 * chosen type, then an alert and a redirect to the login page.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public partial class addweb : System.Web.UI.Page
{

    Conn conn1 = new Conn();

    protected void Page_PreInit(Object sender, System.EventArgs e)
    {
        Page.Theme = Skin.skin();
    }
  

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            conn1.Selecttype(type, "select type_id,type_name from type");
        }
    }


 
    protected void Submit1_ServerClick(object sender, System.EventArgs e)
    {
        //注册用户信息
        string web_user = Clean.Encode(user.Value).ToString();             
        // The encoded password is hashed with MD5 into a hex string, so only the hash is written
        // to the web_pass column.
        string web_pass = FormsAuthentication.HashPasswordForStoringInConfigFile("" + Clean.Encode(pass.Value).ToString() + "", "md5");          
        string web_email = Clean.Encode(email.Value).ToString();
        string web_name = Clean.Encode(name.Value).ToString();
        string web_url = Clean.Encode(url.Value).ToString();
        string web_type=Clean.Encode(type.Value).ToString();
        string web_web=Clean.Encode(web.Value).ToString();
        string web_dress = Clean.Encode(dress.Value.ToString());
        string web_info=Clean.Encode(info.Value.ToString());
        DateTime nowTime=DateTime.Now;
        string web_time = nowTime.ToString();
        // The value stored under the "yanweb" connection string entry is parsed as an integer and
        // used as the initial web_or; a non-numeric entry makes Convert.ToInt32 throw before any
        // database work.
        int web_or = Convert.ToInt32(ConfigurationManager.ConnectionStrings["yanweb"].ConnectionString.ToString());  
        
        //检查用户名是否注册
        if (conn1.yanuser(web_user))
        {         
            // Both branches close conn1.dr and conn1.conn after the yanuser check before doing
            // anything else.
            conn1.dr.Close();
            conn1.conn.Close();
            mess.Text = "<Script language='JavaScript'>alert('此用户名已经被注册，请重新填写一个新的');</Script>";
        }
        else
        {
            conn1.dr.Close();
            conn1.conn.Close();
            
            //插入数据库
            conn1.Cmd("insert into web (web_user,web_pass,web_email,web_name,web_url,web_type,web_web,web_dress,web_info,web_time,web_or) values ('"+web_user+"','"+web_pass+"','"+web_email+"','"+web_name+"','"+web_url+"','"+web_type+"','"+web_web+"','"+web_dress+"','"+web_info+"','"+web_time+"','"+web_or+"');update type set type_websum=type_websum+1 where type_id='"+web_type+"'");
            // The insert and the counter update are joined with a semicolon and passed in one Cmd
            // call.
            Jscript.Alert("注册成功，登录后可以修改信息和发布信息！");
            Jscript.Url("login.aspx");        
        }          
    }

}
