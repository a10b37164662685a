/*
 * Chooses a notice text from the mess query value: not logged in, address typed by hand, logged
 * out, or no permission. Any other value, or a missing one, leaves _messinfo null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class message : System.Web.UI.Page
{
    protected string _messinfo;

    protected void Page_PreInit(Object sender, System.EventArgs e)
    {
        Page.Theme = Skin.skin();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Each check compares the whole string exactly, so a value differing only in case matches
        // none of them.
        if (Request.QueryString["mess"] == "nologin")
        {
            _messinfo = ("请先注册或登录！");
        }
        if (Request.QueryString["mess"] == "nourl")
        {
            _messinfo = ("请不要在地址栏输入字符！");
        }
        if (Request.QueryString["mess"] == "exitlogin")
        {
            _messinfo = ("你已经安全退出本站，你登录信息已清空！");
        }
        if (Request.QueryString["mess"] == "noroles")
        {
            _messinfo = ("对不起，你没有权限操作！");
        }

    }
}
