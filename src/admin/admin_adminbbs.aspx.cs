/*
 * Lists every bbs row, newest first, in Repeater1 for admins, and sends requests without an
 * admin_name cookie to the message page instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class admin_adminbbs : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Repeater Repeater1;
    Conn conn1 = new Conn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["admin_name"] == null)
        {
            Jscript.Url("../message.aspx?mess=noroles");
        }
        else
        {
            Repeater1.DataSource = conn1.Xiandatadr("select bbs_id,bbs_user,bbs_info,bbs_time,bbs_hinfo from bbs order by bbs_id desc");
            Repeater1.DataBind();
            // These are closed only after DataBind, because binding reads the data source.
            conn1.dr.Close();
            conn1.conn.Close();
        }
    }
}
