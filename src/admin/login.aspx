<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_login" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>管理员登录</h3>
<p>管理员：<input id="user" runat="server" type="text" /></p>
<p>密码：<input id="pass" runat="server" type="password" /></p>
<p>验证码：<input id="yan" runat="server" type="text" /> <asp:Label ID="yanzenma" runat="server" /></p>
<p><input id="Submit1" runat="server" type="submit" value="登录" onserverclick="Submit1_ServerClick" /></p>
</form></body></html>
