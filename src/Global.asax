<%@ Application Language="C#" %>
<script runat="server">
    // 签名不对的登录Cookie在请求开始时去掉；分页链接 type_web_N.aspx、type_info_N.aspx、users_N.aspx 映射到带参数的页面
    void Application_BeginRequest(object sender, EventArgs e)
    {
        Sign.Check(Request);
        System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(Request.Path, @"(type_web|type_info|users)_(\d+)\.aspx$");
        if (m.Success)
        {
            string query = (m.Groups[1].Value == "users" ? "web=" : "type=") + m.Groups[2].Value;
            if (Request.Url.Query.Length > 1)
            {
                query += "&" + Request.Url.Query.Substring(1);
            }
            Context.RewritePath(Request.Path.Substring(0, Request.Path.Length - m.Length) + m.Groups[1].Value + ".aspx", "", query);
        }
    }
</script>
