<%@ Page Language="C#" AutoEventWireup="true" Inherits="install" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>安装 网店联盟信息发布系统</title></head>
<body>
<form id="form1" runat="server">
<h2>安装 网店联盟信息发布系统</h2>
<p>数据库脚本：<br /><textarea id="cndiansql" runat="server" cols="100" rows="12"></textarea></p>
<p>数据库地址：<input id="local_ip" runat="server" type="text" value="127.0.0.1,14330" /></p>
<p>数据库名：<input id="local_name" runat="server" type="text" value="quaravio" /></p>
<p>数据库用户：<input id="local_user" runat="server" type="text" value="sa" /></p>
<p>数据库密码：<input id="local_pass" runat="server" type="password" /></p>
<p>管理员名：<input id="name" runat="server" type="text" /></p>
<p>管理员密码：<input id="pass" runat="server" type="password" /></p>
<p><input id="Submit1" runat="server" type="submit" value="安装" onserverclick="Submit1_ServerClick" /></p>
</form>
</body>
</html>
