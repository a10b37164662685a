/*
 * Lets a logged-in user publish a post. Both the web_user and web_id cookies are required;
 * otherwise the request goes to login with go=user_addinfo. On first load the user name field is
 * filled from the URL-decoded cookie and the type list from the type table. On submit the encoded
 * fields, the cookie's user name and id, the time and a configured status are inserted into info.
 * The type's type_infosum is incremented in the same batch, and the user is sent to
 * user_myinfo.aspx.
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


public partial class user_addinfo : System.Web.UI.Page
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
            Jscript.Url("login.aspx?go=user_addinfo");            
        }
        else
        {
            if (!Page.IsPostBack)
            {
                int web_id = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));                
                user.Value = Server.UrlDecode(Request.Cookies["web_user"].Value.ToString());

                conn1.Selecttype(type, "select type_id,type_name from type"); 
            }
        }
    }




    protected void Submit1_ServerClick(object sender, System.EventArgs e)
    {
        //发布信息
        
        string info_title= Clean.Encode(title.Value.ToString());
        string info_type=Clean.Encode(type.Value.ToString());
        string info_gq=Clean.Encode(gq.Value.ToString());
        // The author name comes from the URL-decoded cookie value, not from the form.
        string info_user=Server.UrlDecode(Request.Cookies["web_user"].Value.ToString());
        // A non-numeric web_id cookie makes Convert.ToInt32 throw before the insert.
        int info_userid = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));
        string info_info=Clean.Encode(info.Value.ToString());
        DateTime nowTime=DateTime.Now;
        string info_time = nowTime.ToString();
        // The "yaninfo" entry sets the initial info_or. user_myinfo shows 1 as pending
        // verification, and type_info lists only posts with 0.
        int info_or = Convert.ToInt32(ConfigurationManager.ConnectionStrings["yaninfo"].ConnectionString.ToString());      
        // Single quotes in the user name are doubled so the name stays inside its SQL string
        // literal.
        conn1.Cmd("insert into info (info_title,info_type,info_gq,info_info,info_user,info_userid,info_time,info_or) values ('" + info_title + "','" + info_type + "','"
            + info_gq + "','" + info_info + "','" + info_user.Replace("'", "''") + "','" + info_userid + "','" + info_time + "','" + info_or + "');update type set type_infosum=type_infosum+1 where type_id='" + info_type + "'");
        Jscript.Url("user_myinfo.aspx");        
    }

}
