<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_admininfo" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>已审核信息</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><a href="../info_info.aspx?info=<%# Eval("info_id") %>" target="_blank"><%# Eval("info_title") %></a></td><td><%# Eval("type_name") %></td><td><%# Eval("info_gq") %></td><td><%# Eval("info_user") %></td><td><%# Eval("info_time") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form></body></html>
