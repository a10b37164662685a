/*
 * Shows the guestbook ten entries per page, newest first, and stores new entries. Page_Load reads
 * the page number from the query string and counts the bbs rows. It builds the _tongji summary and
 * the _fenye pager script, then binds Repeater1 to a reader that it closes afterwards.
 * Submit1_ServerClick inserts the encoded name and text with the current time, then redirects back
 * to bbs.aspx so the list reloads.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class bbs : System.Web.UI.Page
{
    Conn conn1 = new Conn();
    
    /// <summary>
    /// _tongji holds the page and record count summary HTML; _fenye holds the script that calls
    /// pager with the current and total page.
    /// </summary>
    protected string _tongji;
    protected string _fenye;
    
    protected void Page_PreInit(Object sender, System.EventArgs e)
    {
        Page.Theme = Skin.skin();
    }
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            
            int CurPage = 1;
            if (System.Web.HttpContext.Current.Request.QueryString["page"] != null)
            {
                try
                {
                    // Any non-numeric page value falls back to page 1 through the catch.
                    CurPage = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["page"]);

                }
                catch
                {
                    CurPage = 1;
                }

            }
            string countSql = "select count(bbs_id) from bbs";

            int recordcount = conn1.Count(countSql);
            int pagesize = 10;
            // Ceiling division: 23 rows with pagesize 10 give 23/10 + 1 = 3 pages, while 20 rows
            // give exactly 2.
            int totalPage = recordcount % pagesize == 0 ? recordcount / pagesize : recordcount / pagesize + 1;
            _tongji = "[共<span style='color:red'>" + totalPage + "</span>页，共<span style='color:red'>" + recordcount + "</span>条数据，每页<span style='color:red'>" + pagesize + "</span>条]";
            if (recordcount % pagesize == 0) { totalPage = recordcount / pagesize; } else { totalPage = recordcount / pagesize + 1; }
            _fenye = "<script language='javascript'>pager('bbs.aspx?',"
             + CurPage.ToString() + "," + totalPage.ToString() + ");</script>";
            // With no rows Repeater1 is left unbound and no listing query runs.
            if (recordcount != 0)
            {
                string cmdtext;

                if (CurPage == 1)
                {
                    cmdtext = "select top  " + pagesize.ToString() + " bbs_id,bbs_user,bbs_info,bbs_time,bbs_hinfo,bbs_htime from bbs order by bbs_id desc";
                }
                else
                {
                    // Earlier pages are skipped by excluding the newest (CurPage-1)*pagesize ids.
                    // Page 3 excludes the top 20 ids and takes the next 10, ordered by bbs_id
                    // descending.
                    cmdtext = "select top " + pagesize.ToString() + " bbs_id,bbs_user,bbs_info,bbs_time,bbs_hinfo,bbs_htime from bbs where  bbs_id not in (select top " + (CurPage - 1) * pagesize + " bbs_id from bbs  order by bbs_id desc) order by bbs_id desc";
                }
                Repeater1.DataSource = conn1.Xiandatadr(cmdtext);
                Repeater1.DataBind();
                conn1.dr.Close();
                conn1.conn.Close();
            }
        }
    }
  

    //提交留言
    protected void Submit1_ServerClick(object sender, System.EventArgs e)
    {
        string bbs_user = Clean.Encode(user.Value).ToString();               
    
        string bbs_info = Clean.Encode(info.Value).ToString();
        DateTime nowTime=DateTime.Now;
        string bbs_time = nowTime.ToString();
      
              
            
        // bbs_hinfo and bbs_htime are not set here, so a new entry starts without them.
        conn1.Cmd("insert into bbs (bbs_user,bbs_info,bbs_time) values ('" + bbs_user + "','" + bbs_info + "','" + bbs_time + "')");
        // Redirecting instead of rebinding makes the new entry appear through the normal
        // first-load path.
        Jscript.Url("bbs.aspx");       
      
    }

}
