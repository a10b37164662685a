/*
 * Edits one of the logged-in user's posts. Page_Load requires both login cookies and a web query
 * value equal to the web_id cookie; otherwise it redirects to login or to the noroles notice. On
 * first load it fills the form from the info row that matches both the info query id and the
 * cookie's user id. Submit writes the encoded fields back under the same two conditions, resets
 * info_or from configuration, and returns to user_myinfo.aspx.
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


public partial class user_editinfo : System.Web.UI.Page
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
            Jscript.Url("login.aspx?go=user_editweb");
        }
        else
        {           
            // The comparison is on raw strings, so "07" in the query does not equal "7" in the
            // cookie.
            if (Request.Cookies["web_id"].Value != Request.QueryString["web"])
            {
                Jscript.Url("message.aspx?mess=noroles");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // A missing info query value throws on ToString, and a non-numeric one throws
                    // in Convert.ToInt32.
                    int info_id = Convert.ToInt32(Clean.Encode(Request.QueryString["info"].ToString())); 
                    
                    user.Value = Server.UrlDecode(Request.Cookies["web_user"].Value.ToString());

                    // The type list is filled before the row is read, so assigning type.Value
                    // below can select the post's stored type.
                    conn1.Selecttype(type, "select type_id,type_name from type");

                    int web_id = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));
                    // Matching on info_userid as well as info_id means another user's post id
                    // loads nothing and leaves the form empty.
                    conn1.Xiandatadr("select info_title,info_type,info_gq,info_info from info where info_id='" + info_id + "' and info_userid='" + web_id + "'");
                    while (conn1.dr.Read())
                    {
                        title.Value = conn1.dr[0].ToString();
                        type.Value = conn1.dr[1].ToString();
                        gq.Value = conn1.dr[2].ToString();
                        // The body goes through Clean.Decode before it fills the field, and it is
                        // encoded again on submit.
                        info.Value = Clean.Decode(conn1.dr[3].ToString());
                    }
                    conn1.dr.Close();
                    conn1.conn.Close();
                }
            }
        }
    }




    protected void Submit1_ServerClick(object sender, System.EventArgs e)
    {
        //修改信息

        int info_id = Convert.ToInt32(Clean.Encode(Request.QueryString["info"].ToString()));
        int web_id = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));

        string info_title= Clean.Encode(title.Value.ToString());
        string info_type=Clean.Encode(type.Value.ToString());
        string info_gq=Clean.Encode(gq.Value.ToString());
        string info_info=Clean.Encode(info.Value.ToString());

        // The edit replaces info_or with the configured value, so an approved post takes that
        // status again; a value of 1 shows as pending in user_myinfo.
        int info_or = Convert.ToInt32(ConfigurationManager.ConnectionStrings["yaninfo"].ConnectionString.ToString());      
        // The info_userid condition limits the update to rows owned by the cookie's user id.
        conn1.Cmd("update info set info_title='" + info_title + "',info_type='" + info_type+ "',info_gq='"+info_gq+ "',info_info='"+info_info+ "',info_or='"+info_or+ "' where info_id='"+info_id+"' and info_userid='"+web_id+"'");       
       
        Jscript.Url("user_myinfo.aspx");        
    }

}
