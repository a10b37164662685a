/*
 * Reads the signed-in admin's name from the admin_name cookie and URL-decodes it into _name for
 * the markup; without the cookie it redirects to the no-roles message page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_left : System.Web.UI.Page
{
    protected string _name;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["admin_name"] == null)
        {
            Jscript.Url("../message.aspx?mess=noroles");
        }
        else
        {
            _name = Server.UrlDecode(Request.Cookies["admin_name"].Value.ToString());
        }
    }
}
