<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_adminbbs" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>留言管理</h3>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<div><p><%# Eval("bbs_user") %> <%# Eval("bbs_time") %> <a href="admin_hbbs.aspx?bbs_id=<%# Eval("bbs_id") %>">回复</a></p><p><%# Eval("bbs_info") %></p><p>回复：<%# Eval("bbs_hinfo") %></p></div>
</ItemTemplate></asp:Repeater>
</form></body></html>
