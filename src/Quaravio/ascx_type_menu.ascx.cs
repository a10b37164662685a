/*
 * Loads the id, name and two sum columns of every type row on the first request, and binds them to
 * Repeater1 through this control's Conn instance.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
public partial class ascx_type_menu : System.Web.UI.UserControl
{
    private Conn conn1 = new Conn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            conn1.Xiandatadv("select type_id,type_name,type_websum,type_infosum from type", "type");
            this.Repeater1.DataSource = conn1.dv;
            Repeater1.DataBind();
        }
    }
}
