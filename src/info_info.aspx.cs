/*
 * Shows one info record chosen by the info query value. The row is read through Conn's shared
 * reader into protected fields, and the body is restored with Clean.Decode. The reader and
 * connection are closed after the loop.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class info_info : System.Web.UI.Page
{ 
    protected int _userid;
    protected int _typeid;

    protected string _title;
    protected string _type;
    protected string _gq;
    protected string _info;
    protected string _user;
    protected string _time;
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

            if (Request.QueryString["info"] == null)
            {
                // Only writes a browser redirect, so the page still renders, with empty fields.
                Jscript.Url("message.aspx?mess=nourl");
            }
            else
            {
                // Encode leaves digits as they are, so a numeric value passes through; anything
                // else makes Convert.ToInt32 throw.
                int info_id = Convert.ToInt32(Clean.Encode(Request.QueryString["info"].ToString()));

                conn1.Xiandatadr("select info.info_title,type.type_name,info.info_type,info.info_gq,info.info_info,info.info_user,info.info_userid,info.info_time from type,info where type.type_id=info.info_type and info.info_id='" + info_id + "'");
                // With no matching row the fields keep their defaults, and with several rows the
                // last one wins.
                while (conn1.dr.Read())
                {
                  
                    _title = conn1.dr[0].ToString();
                    _type = conn1.dr[1].ToString();
                    _typeid = System.Convert.ToInt32(conn1.dr[2].ToString());
                    _gq = conn1.dr[3].ToString();
                    _info = Clean.Decode(conn1.dr[4].ToString());
                    _user = conn1.dr[5].ToString();
                    _userid =System.Convert.ToInt32(conn1.dr[6].ToString());
                    _time = conn1.dr[7].ToString();

                }
                conn1.dr.Close();
                conn1.conn.Close();
            }

        }
    }
}
