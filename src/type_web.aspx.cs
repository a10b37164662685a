/*
 * Lists the entries of one type, 30 per page, newest web_id first. The type comes from the type
 * query value and the page from page, which defaults to 1. A count query sets the totals shown in
 * _tongji and the page count passed to the pager script in _fenye. With no rows, nothing is bound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class type_web : System.Web.UI.Page
{
   
        protected int web_id;
        protected string web_name;
        protected string web_type;
        protected string web_web;
        protected string web_dress;
        protected string web_time;
        protected string _tongji;
        protected string _fenye;
        protected ascx_type_menu Type_menu1;
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        Conn conn1 = new Conn();
        protected void Page_PreInit(object sender, System.EventArgs e)
        {
            this.Page.Theme = Skin.skin();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["type"] == null)
                {
                    Jscript.Url("message.aspx?mess=nourl");
                }
                else
                {
                    int type_id = Convert.ToInt32(Clean.Encode(Request.QueryString["type"].ToString()));
                    int page = 1;
                    if (System.Web.HttpContext.Current.Request.QueryString["page"] != null)
                    {
                        try
                        {
                            // A non-numeric page value throws here and falls back to 1.
                            page = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["page"]);
                        }
                        catch
                        {
                            page = 1;
                        }
                    }
                    string strsql = "select count(web_id) from web where web_or=0 and web_type='" + type_id + "'";
                    int totalnumber = conn1.Count(strsql);
                    int numper = 30;
                    // Ceiling of total over 30: 61 rows give 61 / 30 = 2, plus 1 for the
                    // remainder, so 3 pages, while 60 rows give exactly 2.
                    int count = totalnumber % numper == 0 ? (totalnumber / numper) : (totalnumber / numper) + 1;
                    _tongji = "[共<span style='color:red'>" + count + "</span>页，共<span style='color:red'>" + totalnumber + "</span>条数据，每页<span style='color:red'>" + numper + "</span>条]";
                    if (totalnumber % numper == 0)
                    {
                        count = totalnumber / numper;
                    }
                    else
                    {
                        count = totalnumber / numper + 1;
                    }

                    // Writes a call to the client-side pager function with the base URL
                    // type_web_<id>.aspx?, the current page and the page count.
                    _fenye = "<script language='javascript'>pager('type_web_" + type_id + ".aspx?'," + page.ToString() + "," + count.ToString() + ");</script>";

                    if (totalnumber == 0)
                    {
                    }
                    else
                    {

                        string strweb;

                        // The first page simply takes the newest 30 rows of the type.
                        if (page == 1)
                        {
                            strweb = "select top  " + (numper) + "  web.web_id,web.web_name,web.web_url,type.type_name,web.web_type,web.web_web,web.web_dress,web.web_time from type,web where type.type_id=web.web_type and web.web_or=0 and web.web_type='" + type_id + "'  order by web.web_id desc";
                        }
                        else
                        {
                            // Later pages skip the first (page - 1) * 30 ids in the same order and
                            // take the next 30, so page 3 excludes the newest 60 and shows rows 61
                            // to 90.
                            strweb = "select top " + (numper) + " web.web_id,web.web_name,web.web_url,type.type_name,web.web_type,web.web_web,web.web_dress,web.web_time from type,web where type.type_id=web.web_type and web.web_or=0 and  web.web_type='" + type_id + "' and  web.web_id not in (select top " + ((page - 1) * numper) + " web.web_id from type,web where type.type_id=web.web_type and web.web_or=0 and web.web_type='" + type_id + "' order by web.web_id desc) order by web.web_id desc";
                        }

                        // The DataView is bound at once, and ItemCreated then fills the protected
                        // fields one row at a time.
                        Repeater1.DataSource = conn1.Xiandatadv(strweb, "typeweb");
                        Repeater1.DataBind();
                    }


                }
            }

        }
        protected void Repeater1_ItemCreated(Object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                System.Data.DataRowView drv = (System.Data.DataRowView)e.Item.DataItem;
                if (drv != null)
                {
                    web_id = System.Convert.ToInt32(drv["web_id"].ToString());
                    // Names longer than 18 characters are cut to their first 18.
                    if (drv["web_name"].ToString().Length > 18)
                    {
                        web_name = drv["web_name"].ToString().Substring(0, 18);
                    }
                    else
                    {
                        web_name = drv["web_name"].ToString();
                    }
                    web_type = drv["type_name"].ToString();
                    web_web = drv["web_web"].ToString();
                    web_dress = drv["web_dress"].ToString();
                    // The stored time is parsed and shown as a short date in the server's current
                    // culture.
                    web_time = Convert.ToDateTime(drv["web_time"].ToString()).ToShortDateString();

                }

            }
        }

    }
