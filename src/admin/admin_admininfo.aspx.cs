/*
 * Without an admin_name cookie, the page passes a noroles message URL to Jscript.Url; otherwise it
 * binds Repeater1 to info rows where info_or is 0, with each row's type name, newest id first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class admin_admininfo : System.Web.UI.Page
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
            Repeater1.DataSource = conn1.Xiandatadr("select info.info_id,info.info_title,type.type_name,info.info_gq,info.info_user,info.info_time from type,info where type.type_id=info.info_type and info.info_or=0 order by info.info_id desc");
            Repeater1.DataBind();
            // Closing comes after DataBind so that binding can still read the returned rows.
            conn1.dr.Close();
            conn1.conn.Close();
        }
    }
}
