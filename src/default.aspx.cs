/*
 * Home page that lists the newest web entries and the newest info entries and shows text from
 * App_Data/guanggao.txt. The theme comes from Skin.skin in PreInit, before the controls load. On
 * first load each list is taken from the application cache or, when it is missing, queried with a
 * row limit from configuration and then cached. While the repeaters bind, the ItemCreated handlers
 * copy the current row into the protected fields, trimming names and titles to 11 characters.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public class _default : System.Web.UI.Page
{
    protected int info_id;
    protected int web_id;
    protected string info_title;
    protected string info_type;
    protected string info_gq;
    protected string _guanggao;
    protected string web_name;
    protected string web_type;
    protected string web_web;
    protected string web_dress;
    protected ascx_web_menu Web_menu1;
    protected ascx_type_menu Type_menu1;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.WebControls.Repeater Repeater2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    Conn conn1 = new Conn();
    protected void Page_PreInit(object sender, System.EventArgs e)
    {
        this.Page.Theme = Skin.skin();
    }
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!Page.IsPostBack)
        {

            //系统变量所在web.config
            int webintval = System.Convert.ToInt32(ConfigurationManager.ConnectionStrings["defaultweb"].ConnectionString.ToString());
            int infointval = System.Convert.ToInt32(ConfigurationManager.ConnectionStrings["defaultinfo"].ConnectionString.ToString());
           
            //缓存显示最新的数据
            DataView Webcachedv = (DataView)Cache["newweb"];
            if (Webcachedv == null)
            {
                string strwebsql = "select top  " + webintval + "  web.web_id,web.web_name,type.type_name,web.web_web,web.web_dress from type,web where type.type_id=web.web_type and web.web_or=0 order by web.web_id desc";
                // The result is read back from conn1.dv, which this same call sets.
                conn1.Xiandatadv(strwebsql, "newweb");
                // Sliding expiry of 5 minutes: the entry lives on as long as some request reads it
                // within 5 minutes of the last read, and every visitor gets the same view.
                Cache.Insert("newweb", conn1.dv, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(5));
                Repeater1.DataSource = conn1.dv;
                Repeater1.DataBind();
            }
            else
            {
                Repeater1.DataSource = Webcachedv;
                Repeater1.DataBind();
            }
            DataView infocachedv = (DataView)Cache["newinfo"];
            if (infocachedv == null)
            {
                string strinfosql = "select top " + infointval + " info.info_id,info.info_title,type.type_name,info.info_gq from type,info where type.type_id=info.info_type and info.info_or=0 order by info.info_id desc";
                conn1.Xiandatadv(strinfosql, "newinfo");
                Cache.Insert("newinfo", conn1.dv, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(5));
                Repeater2.DataSource = conn1.dv;
                Repeater2.DataBind();
            }
            else
            {
                Repeater2.DataSource = infocachedv;
                Repeater2.DataBind();
            }
            guanggao();

        }
    }
    protected  void Repeater1_ItemCreated(Object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
        {
            System.Data.DataRowView drv = (System.Data.DataRowView)e.Item.DataItem;
            // DataItem is set only while binding from a data source, and items rebuilt from view
            // state have none, so they leave the fields unchanged.
            if (drv != null)
            {
                web_id = Convert.ToInt32 (drv["web_id"].ToString());
                // Names longer than 11 characters are cut, so a 15-character name keeps only its
                // first 11.
                if (drv["web_name"].ToString().Length > 11)
                {
                    web_name = drv["web_name"].ToString().Substring(0, 11);
                }
                else
                {
                    web_name = drv["web_name"].ToString();
                }
                web_type = drv["type_name"].ToString();
                web_web = drv["web_web"].ToString();
                web_dress = drv["web_dress"].ToString();


            }

        }
    }
    protected void Repeater2_ItemCreated(Object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
        {
            System.Data.DataRowView drv = (System.Data.DataRowView)e.Item.DataItem;
            if (drv != null)
            {
                info_id = System.Convert.ToInt32(drv["info_id"].ToString());
                if (drv["info_title"].ToString().Length > 11)
                {
                    info_title = drv["info_title"].ToString().Substring(0, 11);
                }
                else
                {
                    info_title = drv["info_title"].ToString();
                }
                info_type = drv["type_name"].ToString();
                info_gq = drv["info_gq"].ToString();


            }

        }
    }
    private void guanggao()
    {
        // Reads the whole text with the system default encoding on every first load; unlike the
        // lists, it is not cached.
        string strfilepath = HttpContext.Current.Server.MapPath("App_Data/guanggao.txt");
        System.IO.StreamReader obreader = new System.IO.StreamReader(strfilepath, System.Text.Encoding.Default);
        _guanggao = obreader.ReadToEnd();
        obreader.Close();
    }
}
