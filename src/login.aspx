<%@ Page Language="C#" AutoEventWireup="true" Inherits="login" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h3>会员登录</h3>
<p>用户名：<input id="user" runat="server" type="text" /></p>
<p>密码：<input id="pass" runat="server" type="password" /></p>
<p>验证码：<input id="yan" runat="server" type="text" /> <asp:Label ID="yanzenma" runat="server" /></p>
<p><input id="Submit1" runat="server" type="submit" value="登录" onserverclick="Submit1_ServerClick" /></p>
<%= Skin.foot() %>
</form></body></html>
