/*
 * Edits the title and text of one row in the other table, chosen by the other query parameter. The
 * first load fills the form from the database, decoding the stored text; saving encodes both
 * fields, writes them back and returns to the list page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class admin_editother : System.Web.UI.Page
{
    Conn conn1 = new Conn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["admin_name"] == null)
        {
            Jscript.Url("../message.aspx?mess=noroles");
            Response.End();
        }
        else if (this.Page.IsPostBack == false)
        {
            // A non-numeric id throws here, and if no row matches, Read returns false and the
            // dr[0] access throws.
            int other_id = Convert.ToInt32(Clean.Encode(Request.QueryString["other"]).ToString());
            conn1.Xiandatadr("select other_title,other_info from other where other_id=" + other_id + "");
            conn1.dr.Read();
            title.Value = conn1.dr[0].ToString();
            info.Value = Clean.Decode(conn1.dr[1].ToString());
            conn1.dr.Close();
            conn1.conn.Close();
        }
    }
    /// <summary>
    /// Cancel moves the browser two history entries back instead of loading a page.
    /// </summary>
    protected void Submit1_ServerClick(object sender, EventArgs e)
    {
        Response.Write("<script>history.go(-2);</script>");
    }

    protected void edit_ServerClick(object sender, EventArgs e)
    {
        string title2 = Clean.Encode(title.Value).ToString();
        string info2 = Clean.Encode(info.Value).ToString();
        // The id comes again from the query string, which the postback keeps, not from a form
        // field.
        int other_id = Convert.ToInt32(Clean.Encode(Request.QueryString["other"]).ToString());
        conn1.Cmd("update other set other_title='" + title2 + "',other_info='" + info2 + "' where other_id=" + other_id + "");
        Jscript.Url("admin_adminother.aspx");
    }
}
