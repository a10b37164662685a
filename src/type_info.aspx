<%@ Page Language="C#" AutoEventWireup="true" Inherits="type_info" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h3>分类供求信息</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemCreated="Repeater1_ItemCreated"><ItemTemplate>
<tr><td><a href="info_info.aspx?info=<%# info_id %>"><%# info_title %></a></td><td><%# info_type %></td><td><%# info_gq %></td><td><a href="users_<%# info_userid %>.aspx"><%# info_user %></a></td><td><%# info_time %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><%= _tongji %> <%= _fenye %></p>
<%= Skin.foot() %>
</form></body></html>
