/*
 * Shows one content record chosen by the other query value. A missing value redirects to
 * message.aspx with mess=nourl. Otherwise the value is converted to an integer, the matching row
 * is read into other_title and a Clean.Decode'd other_info, and the reader and connection are
 * closed.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class other : System.Web.UI.Page
{
    Conn conn1 = new Conn();

    protected string other_title;
    protected string other_info;

    protected void Page_PreInit(Object sender, System.EventArgs e)
    {
        Page.Theme = Skin.skin();
    }
  
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["other"] == null)
            {
                Jscript.Url("message.aspx?mess=nourl");
            }
            else
            {
                // A non-integer value makes Convert.ToInt32 throw, so only numbers reach the query
                // text.
                int other = Convert.ToInt32(Clean.Encode(Request.QueryString["other"].ToString()));
          
                conn1.Xiandatadr("select other_title,other_info from other where other_id='" + other+ "'");
                // With no match both fields stay null; if several rows matched, the last one read
                // wins.
                while (conn1.dr.Read())
                {                    
                    other_title = conn1.dr[0].ToString();
                    other_info = Clean.Decode(conn1.dr[1].ToString());
                }
                conn1.dr.Close();
                conn1.conn.Close();
            }
        }      
    }

}
