using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class user_editweb : System.Web.UI.Page
{
    protected ascx_user_menu User_menu1;
    protected System.Web.UI.HtmlControls.HtmlInputText user;
    protected System.Web.UI.HtmlControls.HtmlInputText email;
    protected System.Web.UI.HtmlControls.HtmlInputText name;
    protected System.Web.UI.HtmlControls.HtmlInputText url;
    protected System.Web.UI.HtmlControls.HtmlSelect type;
    protected System.Web.UI.HtmlControls.HtmlSelect web;
    protected System.Web.UI.HtmlControls.HtmlSelect dress;
    protected System.Web.UI.HtmlControls.HtmlInputHidden info;
    protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    Conn conn1 = new Conn();
    protected void Page_PreInit(object sender, System.EventArgs e)
    {
        this.Page.Theme = Skin.skin();
    }
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Both cookies are required. A missing one sends the user to login with go=user_editweb,
        // which returns them here afterwards.
        if ((Request.Cookies["web_user"] == null) || (Request.Cookies["web_id"] == null))
        {
            Jscript.Url("login.aspx?go=user_editweb");

        }
        else
        {
            if (!Page.IsPostBack)
            {
                int web_id = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));
                user.Value = HttpContext.Current.Server.UrlDecode(Request.Cookies["web_user"].Value.ToString());

                // The type list must be bound before type.Value is set, because HtmlSelect selects
                // among the items it already has. Selecttype closes its reader before Xiandatadr
                // replaces dr and conn.
                conn1.Selecttype(type, "select type_id,type_name from type");
                conn1.Xiandatadr("select web_email,web_name,web_url,web_type,web_web,web_dress,web_info from web where web_id='" + web_id + "'");
                while (conn1.dr.Read())
                {
                    email.Value = conn1.dr[0].ToString();
                    name.Value = conn1.dr[1].ToString();
                    url.Value = conn1.dr[2].ToString();
                    type.Value = conn1.dr[3].ToString();
                    web.Value = conn1.dr[4].ToString();
                    dress.Value = conn1.dr[5].ToString();
                    // info is stored through Clean.Encode and is decoded before it goes back into
                    // the form.
                    info.Value = Clean.Decode(conn1.dr[6].ToString());

                }
                conn1.dr.Close();
                conn1.conn.Close();


            }
        }

    }
    protected void Submit1_ServerClick(object sender, System.EventArgs e)
    {
        int web_id = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));
        string web_email = Clean.Encode(email.Value).ToString();
        string web_name = Clean.Encode(name.Value).ToString();
        string web_url = Clean.Encode(url.Value).ToString();
        string web_type = Clean.Encode(type.Value).ToString();
        string web_web = Clean.Encode(web.Value).ToString();
        string web_dress = Clean.Encode(dress.Value.ToString());
        string web_info = Clean.Encode(info.Value.ToString());
        // web_or comes from the "yanweb" setting and is rewritten on every edit. The home and type
        // lists show only rows with web_or 0.
        int web_or = Convert.ToInt32(ConfigurationManager.ConnectionStrings["yanweb"].ConnectionString.ToString());
        conn1.Cmd("update web set web_email=@email,web_name=@name,web_url=@url,web_type=@type,web_web=@web,web_dress=@dress,web_info=@info,web_or='" + web_or + "'  where web_id='" + web_id + "'",
            new SqlParameter("@email", web_email),
            new SqlParameter("@name", web_name),
            new SqlParameter("@url", web_url),
            new SqlParameter("@type", web_type),
            new SqlParameter("@web", web_web),
            new SqlParameter("@dress", web_dress),
            new SqlParameter("@info", web_info));
        // A fresh GET reloads the form from the saved row.
        Jscript.Url("user_editweb.aspx");

    }
}
