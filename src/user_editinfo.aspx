<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_editinfo" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h3>修改信息</h3>
<p>会员：<input id="user" runat="server" type="text" readonly="readonly" /></p>
<p>标题：<input id="title" runat="server" type="text" /></p>
<p>分类：<select id="type" runat="server"></select></p>
<p>供求：<select id="gq" runat="server"><option>供应</option><option>求购</option></select></p>
<p>内容（可用HTML）：<br /><textarea id="info" runat="server" cols="60" rows="8"></textarea></p>
<p><input id="Submit1" runat="server" type="submit" value="修改" onserverclick="Submit1_ServerClick" /></p>
<%= Skin.foot() %>
</form></body></html>
