/*
 * Shows web rows with web_or equal to 0, twelve per page with their type name, and deletes the
 * rows the admin checks. Page_Load binds only on the first request, so a delete postback sees the
 * rows rebuilt from view state with their posted checkbox states. Each delete also lowers the
 * matching type's type_websum by one, which keeps that counter in step with the rows removed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_adminweb : System.Web.UI.Page
{
    protected string _fenye;
    protected string _tongji;
    Conn conn1 = new Conn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["admin_name"] == null)
        {
            Jscript.Url("../message.aspx?mess=noroles");
        }
        else if (this.Page.IsPostBack == false)
        {
            int page = 1;
            // A missing page parameter leaves page at 1, and a value that does not parse as an
            // integer is caught and also falls back to 1.
            if (System.Web.HttpContext.Current.Request.QueryString["page"] != null)
            {
                try
                {
                    page = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["page"]);
                }
                catch
                {
                    page = 1;
                }
            }
            //获取数据库记录数
            string sqlpager = "select count(web_id) from web where web_or=0 ";
            int count = conn1.Count(sqlpager);
            //设置每页显示的记录数为12
            int PageSize = 12;
            int PageCount = 0;
            // This rounds up: 25 rows give 25 / 12 = 2 with remainder 1, so 3 pages; 24 rows give
            // exactly 2, and 0 rows give 0.
            if (count % PageSize == 0)
            {
                PageCount = count / PageSize;
            }
            else
            {
                PageCount = count / PageSize + 1;
            }
            _tongji = "[共<span style='color:red'>" + PageCount + "</span>页，共<span style='color:red'>" + count + "</span>条数据，每页<span style='color:red'>" + PageSize + "</span>条]";
            //程序自动计算总分记录
            if (count % PageSize != 0)
            {
                PageCount = count / PageSize + 1;
            }
            else
            {
                PageCount = count / PageSize;
            }
            //生成翻页代码
            _fenye = "<script language='javascript'>pager('admin_adminweb.aspx?'," + page.ToString() + "," + PageCount.ToString() + ");</script>";
            // With no rows nothing is bound, so the repeater renders empty while the totals and
            // the pager still show.
            if (count != 0)
            {
                string sqlString;
                if (page == 1)
                {
                    sqlString = "select top  " + PageSize.ToString() + "  web.web_id,web.web_name,web.web_url,type.type_name,web.web_type,web.web_web,web.web_dress,web.web_time from type,web where type.type_id=web.web_type and web.web_or=0 order by web.web_id desc";
                }
                else
                {
                    // Pages after the first skip the newest (page - 1) * 12 ids through a NOT IN
                    // subquery with the same filter and order; page 3 excludes the top 24 ids and
                    // takes the next 12.
                    sqlString = "select top " + PageSize.ToString() + " web.web_id,web.web_name,web.web_url,type.type_name,web.web_type,web.web_web,web.web_dress,web.web_time from type,web where type.type_id=web.web_type and web.web_or=0 and  web.web_id not in (select top " + ((page - 1) * PageSize).ToString() + " web.web_id from type,web where type.type_id=web.web_type and web.web_or=0 order by web.web_id desc) order by web.web_id desc";
                }
                Repeater1.DataSource = conn1.Xiandatadr(sqlString);
                Repeater1.DataBind();
                // The reader is closed only after DataBind has read through it.
                conn1.dr.Close();
                conn1.conn.Close();
            }
        }
    }
    protected bool IsChecked = false;

    protected void Repeater1_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows qualify, so the delete confirmation is attached once at least one record
        // is bound; an empty list leaves the button without a prompt.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Submit1.Attributes.Add("onclick", "return confirm('你确定要删除选中的网店吗？');");
        }

    }
    protected void Submit1_ServerClick(object sender, EventArgs e)
    {
        foreach (RepeaterItem item in Repeater1.Items)
        {
            IsChecked = ((HtmlInputCheckBox)item.FindControl("xuan")).Checked;
            HtmlInputHidden id = (HtmlInputHidden)item.FindControl("id");
            HtmlInputHidden typeid = (HtmlInputHidden)item.FindControl("typeid");

            // Both hidden ids are parsed for every row, checked or not, so a non-numeric value
            // stops the loop with an exception.
            int web_id = Convert.ToInt32(id.Value.ToString());
            int type_id = Convert.ToInt32(typeid.Value.ToString());
            if (IsChecked == true)
            {
                // The delete and the counter decrement run as one batch for each checked row,
                // using the type id carried by that row.
                conn1.Cmd("delete  from web  where web_id='" + web_id.ToString() + "';update type set type_websum=type_websum-1 where type_id='" + type_id + "'");
                Jscript.Url("admin_adminweb.aspx");
            }
        }
    }
}
