/*
 * Shows one web entry chosen by the web query value, joined with its type name, reading it through
 * Conn's shared reader into protected fields. The email appears only when a web_user cookie is
 * present; otherwise a red notice takes its place. The stored description is restored with
 * Clean.Decode.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class users : System.Web.UI.Page
{
    protected ascx_user_info User_info1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected string web_user;
    protected string web_email;
    protected string web_name;
    protected string web_url;
    protected string web_type;
    protected string web_web;
    protected string web_dress;
    protected string web_info;
    protected string web_time;
    protected int _typeid;
    Conn conn1 = new Conn();
    protected void Page_PreInit(object sender, System.EventArgs e)
    {
        this.Page.Theme = Skin.skin();
    }
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!Page.IsPostBack)
        {

            if (Request.QueryString["web"] == null)
            {
                // Only a browser redirect, so the page still renders, with empty fields.
                Jscript.Url("message.aspx?mess=nourl");
            }
            else
            {
                // Encode leaves digits as they are, so a non-numeric web value makes
                // Convert.ToInt32 throw.
                int w_id = Convert.ToInt32(Clean.Encode(Request.QueryString["web"].ToString()));

                conn1.Xiandatadr("select web.web_user,web.web_email,web.web_name,web.web_url,type.type_name,web.web_type,web.web_web,web.web_dress,web.web_info,web.web_time from type,web where type.type_id=web.web_type and web.web_id='" + w_id + "'");
                while (conn1.dr.Read())
                {
                    web_user = conn1.dr[0].ToString();
                    // Only the cookie's presence is checked, not its value; if Sign.Check ran
                    // earlier in this request, an unsigned or mismatched cookie is already gone.
                    if (Request.Cookies["web_user"] == null)
                    {
                        web_email = "<span style='color:#ff0000'>登录后可见</span>";
                    }
                    else
                    {
                        web_email = conn1.dr[1].ToString();
                    }
                    web_name = conn1.dr[2].ToString();
                    web_url = conn1.dr[3].ToString();
                    web_type = conn1.dr[4].ToString();
                    _typeid = Convert.ToInt32(conn1.dr[5].ToString());
                    web_web = conn1.dr[6].ToString();
                    web_dress = conn1.dr[7].ToString();
                    web_info = Clean.Decode(conn1.dr[8].ToString());
                    web_time = conn1.dr[9].ToString();


                }
                // Closes what Xiandatadr left open, reader first.
                conn1.dr.Close();
                conn1.conn.Close();
            }

        }
    }
}
