<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_adminweb" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>已审核网店</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemCreated="Repeater1_ItemCreated"><ItemTemplate>
<tr><td><input id="xuan" runat="server" type="checkbox" /><input id="id" runat="server" type="hidden" value='<%# Eval("web_id") %>' /><input id="typeid" runat="server" type="hidden" value='<%# Eval("web_type") %>' /></td><td><a href="../users_<%# Eval("web_id") %>.aspx" target="_blank"><%# Eval("web_name") %></a></td><td><%# Eval("web_url") %></td><td><%# Eval("type_name") %></td><td><%# Eval("web_web") %></td><td><%# Eval("web_dress") %></td><td><%# Eval("web_time") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><input id="Submit1" runat="server" type="submit" value="删除" onserverclick="Submit1_ServerClick" /></p>
<p><%= _tongji %> <%= _fenye %></p>
</form></body></html>
