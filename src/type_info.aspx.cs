/*
 * Lists approved posts (info_or = 0) of one type, thirty per page, newest first. Page_Load
 * requires a type query value, counts the matching rows, builds the _tongji summary and _fenye
 * pager script, and binds Repeater1 to the result of Xiandatadv. As the repeater creates each
 * item, Repeater1_ItemCreated copies that row's columns into the protected info_* fields. It
 * shortens the title and formats the date, so the fields hold the values of the item being
 * created.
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

public partial class type_info : System.Web.UI.Page
{
    Conn conn1 = new Conn();

    /// <summary>
    /// Per-item values, overwritten for every repeater item in Repeater1_ItemCreated.
    /// </summary>
    protected int info_id;
    protected int info_userid;
    protected string info_title;
    protected string info_type;
    protected string info_gq;
    protected string info_user;
    protected string info_time;

    protected string _tongji;//统计
    protected string _fenye;//分页

    protected void Page_PreInit(Object sender, System.EventArgs e)
    {
        Page.Theme = Skin.skin();
    }
  
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Without a type value nothing is queried, and the client is sent to the nourl notice.
            if (Request.QueryString["type"] == null)
            {
                Jscript.Url("message.aspx?mess=nourl");
            }
            else
            {
                // Converting to int means a non-numeric type throws here instead of reaching the
                // SQL text.
                int type = Convert.ToInt32(Clean.Encode(Request.QueryString["type"].ToString()));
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

                // The count uses the same type and info_or filter as the listing, so the page
                // totals match the rows that can be shown.
                string countSql = "select count(info_id) from info where info_or=0 and info_type='" + type + "' ";

                int recordcount = conn1.Count(countSql);
                int pagesize = 30;
                // Example: 61 matching rows with pagesize 30 give 61/30 + 1 = 3 pages, while 60
                // rows give 2.
                int totalPage = recordcount % pagesize == 0 ? recordcount / pagesize : recordcount / pagesize + 1;
                _tongji = "[共<span style='color:red'>" + totalPage + "</span>页，共<span style='color:red'>" + recordcount + "</span>条数据，每页<span style='color:red'>" + pagesize + "</span>条]";
                if (recordcount % pagesize == 0) { totalPage = recordcount / pagesize; } else { totalPage = recordcount / pagesize + 1; }
                // The pager base URL carries the type id in the page name; type 4 gives
                // type_info_4.aspx? as the base.
                _fenye = "<script language='javascript'>pager('type_info_" + type + ".aspx?',"
                 + CurPage.ToString() + "," + totalPage.ToString() + ");</script>";
                if (recordcount != 0)
                {
                    string cmdtext;

                    if (CurPage == 1)
                    {
                        cmdtext = "select top  " + pagesize.ToString() +
                            "  info.info_id,info.info_title,type.type_name,info.info_type,info.info_gq,info.info_user,info.info_userid,info.info_time from type,info where type.type_id=info.info_type and info.info_or=0 and info_type='" + type + "' order by info.info_id desc";
                    }
                    else
                    {
                        // Page 2 drops the 30 newest matching ids with the inner top query and
                        // takes the next 30. Both queries join type to info to get type_name.
                        cmdtext = "select top " + pagesize.ToString() +
                            " info.info_id,info.info_title,type.type_name,info.info_type,info.info_gq,info.info_user,info.info_userid,info.info_time from type,info where type.type_id=info.info_type and info.info_or=0 and info_type='" + type + "' and info.info_id not in (select top " + (CurPage - 1) * pagesize + " info.info_id from type,info where type.type_id=info.info_type and info.info_or=0 and info_type='" + type + "' order by info.info_id desc) order by info.info_id desc";
                    }
                    // Items are later cast to DataRowView in Repeater1_ItemCreated, so the bound
                    // source has to enumerate DataRowView objects.
                    Repeater1.DataSource = conn1.Xiandatadv(cmdtext, "typeinfo");
                    Repeater1.DataBind();
                }
            }
        }
    }
    protected void Repeater1_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView row = (DataRowView)e.Item.DataItem;
            // DataItem is null when items are recreated without binding, for example from view
            // state on a postback, so those items are skipped.
            if (row != null)
            {
                info_id = Convert.ToInt32(row["info_id"].ToString());
                // Titles longer than 15 characters are cut to the first 15; a 20-character title
                // keeps characters 0 to 14.
                if (row["info_title"].ToString().Length > 15)
                {
                    info_title = row["info_title"].ToString().Substring(0, 15);
                }
                else
                {
                    info_title = row["info_title"].ToString();
                }
                info_type = row["type_name"].ToString();
                info_gq = row["info_gq"].ToString();
                info_user = row["info_user"].ToString();
                info_userid = Convert.ToInt32(row["info_userid"].ToString());
                // The stored time string is parsed back to a DateTime and reduced to a short date
                // in the server's culture.
                info_time = Convert.ToDateTime(row["info_time"].ToString()).ToShortDateString();
            }
        }
    }



}
