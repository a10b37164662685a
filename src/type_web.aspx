<%@ Page Language="C#" AutoEventWireup="true" Inherits="type_web" %>
<%@ Register Src="Quaravio/ascx_type_menu.ascx" TagName="ascx_type_menu" TagPrefix="uc1" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<uc1:ascx_type_menu ID="Type_menu1" runat="server" />
<h3>分类网店</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemCreated="Repeater1_ItemCreated"><ItemTemplate>
<tr><td><a href="users_<%# web_id %>.aspx"><%# web_name %></a></td><td><%# web_type %></td><td><%# web_web %></td><td><%# web_dress %></td><td><%# web_time %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><%= _tongji %> <%= _fenye %></p>
<%= Skin.foot() %>
</form></body></html>
