/*
 * Lists one user's info rows twenty per page, newest first, and builds the page summary and pager
 * script strings for the markup. Page_Load takes the user id from the web query value and the page
 * from page, counts matching rows, then selects only the current page joined to type.
 * Repeater1_ItemCreated copies each bound row into protected fields that the item template reads,
 * so those fields only ever hold the current item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
public partial class ascx_user_info : System.Web.UI.UserControl
{
    private Conn conn1 = new Conn();
    protected int info_id, info_userid;
    protected string info_title, info_type, info_gq, info_user, info_time;
    protected string _tongji, _fenye;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            int web_id = Convert.ToInt32(Clean.Encode(Request.QueryString["web"].ToString()));
            //开始分页
            int pageno = 1;
            if (HttpContext.Current.Request.QueryString["page"] != null)
            {
                // A page value that cannot be converted falls back to page 1.
                try { pageno = Convert.ToInt32(HttpContext.Current.Request.QueryString["page"]); }
                catch { pageno = 1; }
            }
            string countSql = "select count(info_id) from info where info_or=0 and info_userid='" + web_id + "' ";
            int recordcount = conn1.Count(countSql);//返回在一次查询语句所产生了条数
            int pagesize = 20;//确定每页的大小
            // Rounds up: 45 rows give 2 full pages plus a remainder of 5, so 3 pages, while 40
            // rows give exactly 2.
            int totalPage = recordcount % pagesize == 0 ? recordcount / pagesize : recordcount / pagesize + 1;
            this._tongji = "[共<span style='color:red'>" + totalPage + "</span>页，共<span style='color:red'>" + recordcount + "</span>条数据，每页<span style='color:red'>" + pagesize + "</span>条]";//在前台显示出总共的页数、记录数、每页显示的条数
            if (recordcount % pagesize == 0) { totalPage = recordcount / pagesize; } else { totalPage = recordcount / pagesize + 1; }
            // Emits a call to the script function pager with the link prefix users_<id>.aspx?, the
            // current page and the page total.
            this._fenye = "<script language='javascript'>pager('users_" + web_id + ".aspx?'," + pageno.ToString() + "," + totalPage.ToString() + ");</script>";//这句用于显示分页

            // With no rows the repeater is never bound, so it renders no items.
            if (recordcount != 0)
            {
                string strSelect = "";
                if (pageno == 1)
                {
                    strSelect = "select top  " + pagesize.ToString() + "  info.info_id,info.info_title,type.type_name,info.info_type,info.info_gq,info.info_user,info.info_userid,info.info_time from type,info where type.type_id=info.info_type and info.info_or=0 and info_userid='" + web_id + "' order by info.info_id desc";
                }
                else
                {
                    // Skips earlier pages by excluding the ids of the first (pageno - 1) *
                    // pagesize rows in the same order; page 3 excludes the top 40 ids and takes
                    // the next 20.
                    strSelect = "select top " + pagesize.ToString() + " info.info_id,info.info_title,type.type_name,info.info_type,info.info_gq,info.info_user,info.info_userid,info.info_time from type,info where type.type_id=info.info_type and info.info_or=0 and info_userid='" + web_id + "' and info.info_id not in (select top " + ((pageno - 1) * pagesize).ToString() + " info.info_id from type,info where type.type_id=info.info_type and info.info_or=0 and info_userid='" + web_id + "' order by info.info_id desc) order by info.info_id desc";
                }
                this.Repeater1.DataSource = conn1.Xiandatadv(strSelect, "typeinfo");
                Repeater1.DataBind();
            }
            //结束分页
        }
    }
    protected void Repeater1_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items carry no data row, so only item and alternating rows
        // are read.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // DataItem is set only while binding; when items are rebuilt on a postback it is null,
            // and the check below skips them.
            DataRowView dr = (DataRowView)e.Item.DataItem;
            if (dr != null)
            {
                this.info_id = Convert.ToInt32(dr["info_id"].ToString());
                // Titles longer than 18 characters are cut to their first 18, with nothing
                // appended.
                if (dr["info_title"].ToString().Length > 18)
                {
                    this.info_title = dr["info_title"].ToString().Substring(0, 18);
                }
                else
                {
                    this.info_title = dr["info_title"].ToString();
                }
                this.info_type = dr["type_name"].ToString();
                this.info_gq = dr["info_gq"].ToString();
                this.info_user = dr["info_user"].ToString();
                this.info_userid = Convert.ToInt32(dr["info_userid"].ToString());
                this.info_time = dr["info_time"].ToString();
            }
        }
    }
}
