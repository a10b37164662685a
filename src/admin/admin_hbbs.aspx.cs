/*
 * Edits the reply text of one bbs row selected by the bbs_id query parameter. The first load shows
 * the stored reply unchanged; saving encodes the new reply, stamps bbs_htime with the current
 * server time and returns to the bbs admin list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;

public partial class admin_hbbs : System.Web.UI.Page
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
            int bbs_id = Convert.ToInt32(Clean.Encode(Request.QueryString["bbs_id"]).ToString());
            conn1.Xiandatadr("select bbs_hinfo from bbs where bbs_id=" + bbs_id + "");
            // If no row matches, Read returns false and the following dr[0] access throws.
            conn1.dr.Read();
            hinfo.Value = conn1.dr[0].ToString();
            conn1.dr.Close();
            conn1.conn.Close();
        }
    }

    protected void Submit1_ServerClick(object sender, EventArgs e)
    {
        Response.Write("<script>history.go(-2);</script>");
    }

    protected void edit_ServerClick(object sender, EventArgs e)
    {
        string hinfo2 = Clean.Encode(hinfo.Value).ToString();
        DateTime dt = System.DateTime.Now;
        // ToString with no format follows the server's current culture, so the stored time text
        // depends on that setting.
        string bbs_time2 = dt.ToString();
        int bbs_id = Convert.ToInt32(Clean.Encode(Request.QueryString["bbs_id"]).ToString());
        conn1.Cmd("update bbs set bbs_hinfo='" + hinfo2 + "',bbs_htime='" + bbs_time2 + "' where bbs_id="+bbs_id+"");
        Jscript.Url("admin_adminbbs.aspx");
    }
}
