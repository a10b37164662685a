<%@ Control Language="C#" AutoEventWireup="true" Inherits="ascx_user_info" %>
<h3>本店供求信息</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemCreated="Repeater1_ItemCreated"><ItemTemplate>
<tr><td><a href="info_info.aspx?info=<%# info_id %>"><%# info_title %></a></td><td><%# info_type %></td><td><%# info_gq %></td><td><a href="users_<%# info_userid %>.aspx"><%# info_user %></a></td><td><%# info_time %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><%= _tongji %> <%= _fenye %></p>
