<%@ Page Language="C#" AutoEventWireup="true" Inherits="addweb" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h3>网店注册</h3>
<p>用户名：<input id="user" runat="server" type="text" /></p>
<p>密码：<input id="pass" runat="server" type="password" /></p>
<p>邮箱：<input id="email" runat="server" type="text" /></p>
<p>网店名称：<input id="name" runat="server" type="text" /></p>
<p>网店网址：<input id="url" runat="server" type="text" /></p>
<p>分类：<select id="type" runat="server"></select></p>
<p>网店平台：<select id="web" runat="server"><option>淘宝</option><option>拍拍</option><option>易趣</option><option>独立网店</option></select>
 地区：<select id="dress" runat="server"><option>北京</option><option>上海</option><option>广东</option><option>浙江</option><option>江苏</option><option>其他</option></select></p>
<p>网店介绍：<textarea id="info" runat="server" cols="60" rows="6"></textarea></p>
<p><asp:Label ID="mess" runat="server" /><input id="Submit1" runat="server" type="submit" value="注册" onserverclick="Submit1_ServerClick" /></p>
<%= Skin.foot() %>
</form></body></html>
