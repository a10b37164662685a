/*
 * Requires both the web_user and web_id cookies. Without either, it calls Jscript.Url toward the
 * login page with go=user_editweb; otherwise it stores web_id as a number in _webid for the
 * markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
public partial class ascx_user_menu : System.Web.UI.UserControl
{
    protected int _webid;
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断用户是否已经登录，没有就跳到登录页面
        if (Request.Cookies["web_user"] == null || Request.Cookies["web_id"] == null) { Jscript.Url("login.aspx?go=user_editweb"); }
        else
        {
            this._webid = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));
        }
    }
}
