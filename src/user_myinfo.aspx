<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_myinfo" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h3>我的信息</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemCreated="Repeater1_ItemCreated"><ItemTemplate>
<tr><td><a href="info_info.aspx?info=<%# info_id %>"><%# info_title %></a></td><td><%# type_name %></td><td><%# info_gq %></td><td><%# info_or %></td><td><%# info_time %></td><td><a href="user_editinfo.aspx?info=<%# info_id %>&amp;web=<%# _webid %>">修改</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><%= _tongji %> <%= _fenye %></p>
<%= Skin.foot() %>
</form></body></html>
