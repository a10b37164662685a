<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_editpass" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h3>修改密码</h3>
<p>会员：<input id="user" runat="server" type="text" readonly="readonly" /></p>
<p>新密码：<input id="pass" runat="server" type="password" /></p>
<p><input id="Submit1" runat="server" type="submit" value="修改" onserverclick="Submit1_ServerClick" /></p>
<%= Skin.foot() %>
</form></body></html>
