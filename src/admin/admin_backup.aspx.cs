/*
 * Backs up a SQL Server database, named in a form field, to a .bak file named by timestamp in
 * App_Data one folder above this page. Page_Load ends the response for a visitor without the admin
 * cookie, so the save handler only runs for signed-in admins.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Data.SqlTypes;
public partial class admin_admin_backup : System.Web.UI.Page
{
    Conn conn1 = new Conn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["admin_name"] == null)
        {
            Jscript.Url("../message.aspx?mess=noroles");
            Response.End();
        }
    }
    protected void save_ServerClick(object sender, EventArgs e)
    {
        DateTime now = System.DateTime.Now;
        // The name is precise to the second, so each backup gets its own file unless two run
        // within the same second.
        string path = now.ToString("yyyyMMddHHmmss");
        string pathfilename = Server.MapPath("../") + "App_Data/" + path + ".bak";
        string sqlname = Clean.Encode(sql_name.Value).ToString();
        try
        {
            conn1.ConnOpen();
            // The database name and the path both go in as parameters; the backup file is written
            // by the database server, so the path must be writable from that server.
            string sql = "backup database @sql_name to disk =@path";
            conn1.comm = new SqlCommand(sql, conn1.conn);
            conn1.comm.Parameters.Add("@sql_name", SqlDbType.VarChar).Value = sqlname;
            conn1.comm.Parameters.Add("@path", SqlDbType.VarChar).Value = pathfilename;
            conn1.conn.Open();
            conn1.comm.ExecuteNonQuery();
            conn1.conn.Close();
            Jscript.Alert("备份成功！数据库备份在App_Data文件下以时间命名的.bak文件！");
            Jscript.Url("" + Request.Url.AbsoluteUri + "");
        }
        catch
        {
            Response.Write("<script>alert(\"备份失败!\");</script>");
            Jscript.Url("" + Request.Url.AbsoluteUri + "");
        }
    }
}
