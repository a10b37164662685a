/*
 * Lists the logged-in user's own posts, fifteen per page, newest first, with a status label for
 * each. Page_Load requires both login cookies, takes _webid from the web_id cookie, and counts
 * that user's info rows whatever their info_or. It builds the _tongji summary and _fenye pager
 * script and binds Repeater1 through Xiandatadv. Repeater1_ItemCreated then copies each created
 * row into the protected info_* and type_name fields and turns info_or into a pending or verified
 * label.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public partial class user_myinfo : System.Web.UI.Page
{
    Conn conn1 = new Conn();

    protected void Page_PreInit(Object sender, System.EventArgs e)
    {
        Page.Theme = Skin.skin();
    }
 
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (Request.Cookies["web_user"] == null || Request.Cookies["web_id"] == null)
        {
            Jscript.Url("login.aspx?go=user_myinfo");           
        }
        else
        {           
            if (!Page.IsPostBack)
            {
                // _webid is kept in a field because both the count query and the listing queries
                // embed it.
                _webid = Convert.ToInt32(Clean.Encode(Request.Cookies["web_id"].Value.ToString()));
                int CurPage = 1;
                if (System.Web.HttpContext.Current.Request.QueryString["page"] != null)
                {
                    try
                    {
                        CurPage = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["page"]);

                    }
                    catch
                    {
                        CurPage = 1;
                    }

                }
                // Unlike type_info there is no info_or filter, so pending posts are counted and
                // listed too.
                string countSql = "select count(info_id) from info where info_userid='" + _webid + "'";

                int recordcount = conn1.Count(countSql);
                int pagesize = 15;
                // Example: 31 posts with pagesize 15 give 31/15 + 1 = 3 pages, while 30 posts give
                // 2.
                int totalPage = recordcount % pagesize == 0 ? recordcount / pagesize : recordcount / pagesize + 1;
                _tongji = "[共<span style='color:red'>" + totalPage + "</span>页，共<span style='color:red'>" + recordcount + "</span>条数据，每页<span style='color:red'>" + pagesize + "</span>条]";
                if (recordcount % pagesize == 0) { totalPage = recordcount / pagesize; } else { totalPage = recordcount / pagesize + 1; }
                _fenye = "<script language='javascript'>pager('user_myinfo.aspx?',"
                 + CurPage.ToString() + "," + totalPage.ToString() + ");</script>";
                // With no posts Repeater1 stays unbound, and only the summary and pager strings
                // are set.
                if (recordcount != 0)
                {
                    string cmdtext;
                   
                     if (CurPage == 1)
                        {
                          cmdtext = "select top  " + pagesize.ToString() +
                            "  info.info_id,info.info_title,type.type_name,info.info_gq,info.info_time,info.info_or from type,info where type.type_id=info.info_type and info.info_userid='" + _webid + "' order by info.info_id desc";
                        }
                        else
                        {
                          // Page 3 excludes this user's 30 newest ids and takes the next 15. The
                          // inner query repeats the join and the user filter so that the excluded
                          // set matches the outer list.
                          cmdtext = "select top " + pagesize.ToString() +
                            " info.info_id,info.info_title,type.type_name,info.info_gq,info.info_time,info.info_or from type,info where type.type_id=info.info_type and info.info_userid='" + _webid + "' and  info.info_id not in (select top " + (CurPage - 1) * pagesize + " info.info_id from type,info where type.type_id=info.info_type and info.info_userid='" + _webid + "' order by info.info_id desc) order by info.info_id desc";
                        }
                        Repeater1.DataSource = conn1.Xiandatadv(cmdtext, "myinfo");
                        Repeater1.DataBind();
                }
            }
        }
    }

    //显示记录
    protected int _webid;

   
    protected void Repeater1_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView row = (DataRowView)e.Item.DataItem;
            // A null DataItem, as when items are rebuilt without data binding, leaves the fields
            // unchanged.
            if (row != null)
            {
                info_id = Convert.ToInt32(row["info_id"].ToString());
                info_title = row["info_title"].ToString();
                type_name = row["type_name"].ToString();
                info_gq = row["info_gq"].ToString();
                // An info_or of 1 renders a red pending label; any other value, including 0,
                // renders as verified.
                if (Convert.ToInt32(row["info_or"].ToString()) == 1)
                {
                    info_or = "<span style='color:#ff0000'>验证中</span>";
                }
                else
                {
                    info_or = "已验证";
                }
                // Unlike type_info, the time is kept as stored rather than shortened to a date.
                info_time = row["info_time"].ToString(); 
            }
        }
    }

    /// <summary>
    /// Per-item values, overwritten for each repeater item in Repeater1_ItemCreated.
    /// </summary>
    protected int info_id;
    protected string info_title;
    protected string type_name;
    protected string info_gq;
    protected string info_or;
    protected string info_time;



    /// <summary>
    /// _tongji holds the page and record count summary, and _fenye holds the pager script call.
    /// </summary>
    protected string _tongji;//统计
    protected string _fenye;//分页
}
