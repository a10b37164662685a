<%@ Page Language="C#" AutoEventWireup="true" Inherits="bbs" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h3>留言板</h3>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<div class="bbs"><p><%# Eval("bbs_user") %> <%# Eval("bbs_time") %></p><p><%# Eval("bbs_info") %></p><p>管理员回复：<%# Eval("bbs_hinfo") %> <%# Eval("bbs_htime") %></p></div>
</ItemTemplate></asp:Repeater>
<p><%= _tongji %> <%= _fenye %></p>
<p>姓名：<input id="user" runat="server" type="text" /></p>
<p>留言：<textarea id="info" runat="server" cols="60" rows="5"></textarea></p>
<p><input id="Submit1" runat="server" type="submit" value="提交留言" onserverclick="Submit1_ServerClick" /></p>
<%= Skin.foot() %>
</form></body></html>
