<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_admin_yaninfo" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>待审核信息</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemCreated="Repeater1_ItemCreated"><ItemTemplate>
<tr><td><input id="xuan" runat="server" type="checkbox" /><input id="id" runat="server" type="hidden" value='<%# Eval("info_id") %>' /><input id="typeid" runat="server" type="hidden" value='<%# Eval("info_type") %>' /></td><td><a href="../info_info.aspx?info=<%# Eval("info_id") %>" target="_blank"><%# Eval("info_title") %></a></td><td><%# Eval("type_name") %></td><td><%# Eval("info_gq") %></td><td><%# Eval("info_user") %></td><td><%# Eval("info_time") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><input id="Submit1" runat="server" type="submit" value="通过审核" onserverclick="Submit1_ServerClick" /> <input id="Submit2" runat="server" type="submit" value="删除" onserverclick="Submit2_ServerClick" /></p>
<p><%= _tongji %> <%= _fenye %></p>
</form></body></html>
