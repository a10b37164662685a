/*
 * Reads two App_Data text files into protected strings on the first request, for the markup to
 * output. tuijian and gonggao each open their file, read all of it, and close their own reader.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
public partial class ascx_web_menu : System.Web.UI.UserControl
{
    protected string _tuijian,_gonggao;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            tuijian();
            gonggao();
        }
    }
    private void gonggao()
    {
        String filepath = HttpContext.Current.Server.MapPath("App_Data/gonggao.txt");
        // Encoding.Default is the server's ANSI code page, so the file must be saved in that
        // encoding to display correctly.
        StreamReader sr = new StreamReader(filepath, System.Text.Encoding.Default);
        this._gonggao = sr.ReadToEnd();
        sr.Close();
    }
    private void tuijian()
    {
        String filepath = HttpContext.Current.Server.MapPath("App_Data/tuijian.txt");
        StreamReader sr = new StreamReader(filepath, System.Text.Encoding.Default);
        this._tuijian = sr.ReadToEnd();
        sr.Close();
    }
}
