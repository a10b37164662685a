/*
 * Loads message.txt from this page's own folder into _banben for a signed-in admin.
 * Encoding.Default is the server's ANSI code page, so the file reads correctly only in that
 * encoding, and a missing file throws.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;

public partial class admin_right : System.Web.UI.Page
{
    protected string _banben;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["admin_name"] == null)
        {
            Jscript.Url("../message.aspx?mess=noroles");
        }
        else
        {
            string xpath = Server.MapPath("message.txt");
            StreamReader sr = new StreamReader(xpath, Encoding.Default);
            _banben = sr.ReadToEnd();
            sr.Close();
        }
    }
}
