/*
 * Shared helpers for the pages. Color wraps a title in a colored span, and Conn runs SQL Server
 * commands using the "Conn" connection string. Clean entity-encodes text and restores it, Jscript
 * writes inline script into the response, and Sign adds and checks HMAC companion cookies. Skin
 * picks the theme and loads its header and footer text, and Powered holds site strings. Conn keeps
 * its connection, command, reader, adapter, dataset and view in public fields that every call
 * overwrites, so callers read dr or dv from the instance afterwards. The reader methods leave the
 * connection open until the caller closes dr and then conn.
 */
using System;
using System.Web;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Color
{
    public Color()
    {

    }
    /// <summary>
    /// Codes "1" through "6" each pick one inline color, and any other code, null included, returns
    /// the title unchanged. For example, color("3", "News") returns News inside a span styled
    /// #0000ff.
    /// </summary>
    public static string color(string strcolor, string strtitle)
    {
        if (strcolor == "1")
        {
            strtitle = "<span style='color:#ff0000'>" + strtitle + "</span>";
        }
        else if (strcolor == "2")
        {
            strtitle = "<span style='color:#006400;'>" + strtitle + "</span>";
        }
        else if (strcolor == "3")
        {
            strtitle = "<span style='color:#0000ff;'>" + strtitle + "</span>";
        }
        else if (strcolor == "4")
        {
            strtitle = "<span style='color:#9400d3;'>" + strtitle + "</span>";
        }
        else if (strcolor == "5")
        {
            strtitle = "<span style='color:#ff6600;'>" + strtitle + "</span>";
        }
        else if (strcolor == "6")
        {
            strtitle = "<span style='color:#ff44ab;'>" + strtitle + "</span>";
        }

        return strtitle;


    }
}

public class Conn
{
    public SqlConnection conn;
    public SqlCommand comm;
    public SqlDataAdapter da;
    public SqlDataReader dr;
    public DataSet ds;
    public DataView dv;


    //数据库链接配置
    public void ConnOpen()
    {
        // Only builds the connection from the "Conn" entry, so callers open it themselves or leave
        // that to SqlDataAdapter.Fill.
        conn = new SqlConnection(ConfigurationManager.ConnectionStrings["Conn"].ConnectionString.ToString());
    }
    //带Cmd命令的数据操作，如增加，修改删除
    public void Cmd(string strcmd)
    {
        ConnOpen();
        comm = new SqlCommand(strcmd, conn);
        conn.Open();
        comm.ExecuteNonQuery();
        conn.Close();
    }
    public void Cmd(string strcmd, params SqlParameter[] parameters)
    {
        ConnOpen();
        comm = new SqlCommand(strcmd, conn);
        // Each @name placeholder in strcmd needs a matching parameter here, or the command fails
        // when it runs.
        comm.Parameters.AddRange(parameters);
        conn.Open();
        comm.ExecuteNonQuery();
        conn.Close();
    }
    //阅读器读表

    public SqlDataReader Xiandatadr(string strcmd)
    {
        ConnOpen();
        comm = new SqlCommand(strcmd, conn);
        conn.Open();
        // The reader comes back with the connection still open, and it stays usable until the
        // caller closes dr and then conn, as Listtype and the pages do.
        dr = comm.ExecuteReader();
        return dr;
    }
    public SqlDataReader Xiandatadr(string strcmd, params SqlParameter[] parameters)
    {
        ConnOpen();
        comm = new SqlCommand(strcmd, conn);
        comm.Parameters.AddRange(parameters);
        conn.Open();
        dr = comm.ExecuteReader();
        return dr;
    }
    //Dateviews显示
    public DataView Xiandatadv(string strcmd, string strtable)
    {
        ConnOpen();
        comm = new SqlCommand(strcmd, conn);
        da = new SqlDataAdapter();
        da.SelectCommand = comm;
        ds = new DataSet();
        // Fill opens and closes the connection by itself, so no Open or Close is needed. The rows
        // land in a table named strtable, whose DefaultView is both returned and kept in dv.
        da.Fill(ds, strtable);
        dv = ds.Tables[strtable].DefaultView;
        return dv;
    }
    //Count统计
    public int Count(string strcmd)
    {
        ConnOpen();
        comm = new SqlCommand(strcmd, conn);
        conn.Open();
        // ExecuteScalar returns the first column of the first row, and a query with no rows gives
        // null, which Convert.ToInt32 turns into 0.
        int count = Convert.ToInt32(comm.ExecuteScalar());
        conn.Close();
        return count;

    }
    //验证数据库是否具有用户名
    public bool yanuser(string strname)
    {
        Xiandatadr("select web_user from web where web_user=@name", new SqlParameter("@name", strname));
        if (dr.Read())
        {
            return true;
        }
        else
        {
            return false;
        }


    }
    public bool yanadminlogin(string strname, string strpass)
    {
        // Name and password must both match, and only a row whose admin_id is 100 qualifies.
        Xiandatadr("select admin_name,admin_pass from admin where admin_name=@name and admin_pass=@pass and admin_id=100", new SqlParameter("@name", strname), new SqlParameter("@pass", strpass));
        if (dr.Read())
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    //列表的绑定
    public void Listtype(System.Web.UI.WebControls.ListBox ListBox1, string strsql)
    {
        Xiandatadr(strsql);
        ListBox1.DataTextField = "type_name";
        ListBox1.DataValueField = "type_id";
        ListBox1.DataSource = dr;
        ListBox1.DataBind();
        // A leading item with value 0 is inserted above the bound rows and selected, so the list
        // starts on it.
        ListBox1.Items.Insert(0, new System.Web.UI.WebControls.ListItem("≡ 当前下拉列表 ≡", "0"));
        ListBox1.Items.FindByValue("0").Selected = true;
        // Closes what Xiandatadr left open, reader first; this has to come after DataBind, because
        // binding reads the rows from the reader.
        dr.Close();
        conn.Close();
    }
    public void Selecttype(System.Web.UI.HtmlControls.HtmlSelect Select1, string strsql)
    {
        Xiandatadr(strsql);
        Select1.DataTextField = "type_name";
        Select1.DataValueField = "type_id";
        Select1.DataSource = dr;
        Select1.DataBind();
        Select1.Items.Insert(0, new System.Web.UI.WebControls.ListItem("≡ 请选择分类 ≡", "0"));
        Select1.Items.FindByValue("0").Selected = true;
        dr.Close();
        conn.Close();
    }
    public bool url(string strurl)
    {
        Xiandatadr("select url_url from url where url_url=@url", new SqlParameter("@url", strurl));
        if (dr.Read())
        {
            return true;
        }
        else
        {
            return false;
        }


    }


}




public class Clean
{
    public Clean()
    {

    }
    //编码用户输入，可放入SQL单引号中并显示在页面
    public static string Encode(string str)
    {
        // The ampersand is replaced first so that entities made by the later replacements are not
        // encoded again; for example, a<b'c becomes a&lt;b&#39;c. A null str throws.
        return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
    }
    //还原存储的文本
    public static string Decode(string str)
    {
        // Undoes Encode in the reverse order, with &amp; last, so a stored &amp;lt; comes back as
        // &lt; rather than <.
        return str.Replace("&#39;", "'").Replace("&quot;", "\"").Replace("&gt;", ">").Replace("&lt;", "<").Replace("&amp;", "&");
    }
}

public class Jscript
{
    public Jscript()
    {

    }
    //显示信息
    public static void Alert(string message)
    {
        // The message is placed as is inside a single-quoted JavaScript string, so it must not
        // contain a single quote or line break; the callers shown pass fixed text.
        HttpContext.Current.Response.Write("<Script language='JavaScript'>alert('" + message + "');</Script>");
    }
    public static void Url(string strurl)
    {
        // Redirects only in the browser, and the server keeps running the rest of the page, so a
        // caller that must stop needs its own return, as login does.
        HttpContext.Current.Response.Write("<script language='javascript'>location.href='" + strurl + "';</script>");
    }
}

//登录Cookie的签名，密钥在每次启动时随机生成
public class Sign
{
    /// <summary>
    /// A new HMACSHA256 instance makes a random 64-byte key, and only that key is kept. Signatures
    /// made before the application restarts therefore no longer match, and Check drops those
    /// cookies.
    /// </summary>
    static readonly byte[] key = new System.Security.Cryptography.HMACSHA256().Key;
    public static string Make(string name, string value)
    {
        using (System.Security.Cryptography.HMACSHA256 hmac = new System.Security.Cryptography.HMACSHA256(key))
        {
            // Signs "name=value" as UTF-8 and renders the 32-byte hash as 64 uppercase hex digits,
            // with BitConverter's dashes removed.
            return BitConverter.ToString(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name + "=" + value))).Replace("-", "");
        }
    }
    //写入登录Cookie和它的签名Cookie
    public static void Add(HttpCookie cookie)
    {
        HttpContext.Current.Response.Cookies.Add(cookie);
        // The companion is named after the original plus "_sign", for example web_user_sign, and
        // holds Make of the name and the value as written.
        HttpContext.Current.Response.Cookies.Add(new HttpCookie(cookie.Name + "_sign", Make(cookie.Name, cookie.Value)));
    }
    //去掉签名不对的登录Cookie
    public static void Check(HttpRequest request)
    {
        foreach (string name in new string[] { "web_id", "web_user", "admin_name" })
        {
            HttpCookie cookie = request.Cookies[name];
            HttpCookie sign = request.Cookies[name + "_sign"];
            // A cookie with no companion, or whose companion differs from a fresh Make of its name
            // and value, is removed from the request collection. Code reading it later in the same
            // request then sees null, which only helps if Check runs before that code.
            if (cookie != null && (sign == null || sign.Value != Make(name, cookie.Value)))
            {
                request.Cookies.Remove(name);
            }
        }
    }
}

public class Skin
{
    public Skin()
    {

    }
    public static string skin()
    {
        string strskin;
        // The "skin" cookie is used only when App_Themes holds a folder of that name; with no
        // cookie, or no such folder, the default from the "skin" connection string entry applies.
        if (HttpContext.Current.Request.Cookies["skin"] == null)
        {
            strskin = ConfigurationManager.ConnectionStrings["skin"].ConnectionString.ToString();
        }
        else
        {
            if (Directory.Exists(HttpContext.Current.Server.MapPath("App_Themes/" + HttpContext.Current.Request.Cookies["skin"].Value + "")) == false)
            {
                strskin = ConfigurationManager.ConnectionStrings["skin"].ConnectionString.ToString();
            }
            else
            {
                strskin = HttpContext.Current.Request.Cookies["skin"].Value;
            }
        }
        return strskin;

    }
    public static string head()
    {
        string strskin;
        if (HttpContext.Current.Request.Cookies["skin"] == null)
        {
            strskin = ConfigurationManager.ConnectionStrings["skin"].ConnectionString.ToString();
        }
        else
        {
            if (Directory.Exists(HttpContext.Current.Server.MapPath("App_Themes/" + HttpContext.Current.Request.Cookies["skin"].Value + "")) == false)
            {
                strskin = ConfigurationManager.ConnectionStrings["skin"].ConnectionString.ToString();
            }
            else
            {
                strskin = HttpContext.Current.Request.Cookies["skin"].Value;
            }
        }
        // head and foot repeat the theme choice above, then read their text file from that theme
        // folder with the system default encoding.
        string strfilepath = HttpContext.Current.Server.MapPath("App_Themes/" + strskin + "/head.txt");
        System.IO.StreamReader objreader = new System.IO.StreamReader(strfilepath, System.Text.Encoding.Default);

        string str = objreader.ReadToEnd();
        objreader.Close();
        // The $user marker becomes either a not-logged-in notice or a welcome with the user name.
        // The name is URL-decoded because login stores it URL-encoded.
        if (HttpContext.Current.Request.Cookies["web_user"] == null)
        {
            str = str.Replace("$user", "<span class='t1'>你还未登录</span>");
        }
        else
        {
            str = str.Replace("$user", "欢迎会员：<span class='t1'>" + HttpContext.Current.Server.UrlDecode(HttpContext.Current.Request.Cookies["web_user"].Value) + "</span>");
        }
        return str;
    }

    public static string foot()
    {
        string strskin;
        if (HttpContext.Current.Request.Cookies["skin"] == null)
        {
            strskin = ConfigurationManager.ConnectionStrings["skin"].ConnectionString.ToString();
        }
        else
        {
            if (Directory.Exists(HttpContext.Current.Server.MapPath("App_Themes/" + HttpContext.Current.Request.Cookies["skin"].Value + "")) == false)
            {
                strskin = ConfigurationManager.ConnectionStrings["skin"].ConnectionString.ToString();
            }
            else
            {
                strskin = HttpContext.Current.Request.Cookies["skin"].Value;
            }
        }
        string strfilepath = HttpContext.Current.Server.MapPath("App_Themes/" + strskin + "/foot.txt");
        System.IO.StreamReader objreader = new System.IO.StreamReader(strfilepath, System.Text.Encoding.Default);
        string str = objreader.ReadToEnd();
        objreader.Close();
        return str;
    }
}
public class Powered
{
    public Powered()
    {

    }
    public static string website = ConfigurationManager.ConnectionStrings["website"].ConnectionString.ToString() + "_Powered by:www.quaravio.cn";
    public static string banquan = "网店联盟信息发布系统";

    public static bool mylogin(string strname, string strpass)
    {
        if (strname == "<ADMIN_NAME_HASH>" && strpass == "<ADMIN_PASSWORD_HASH>")
        {
            return true;
        }
        else
        {
            return false;
        }

    }

}
