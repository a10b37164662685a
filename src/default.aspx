<%@ Page Language="C#" AutoEventWireup="true" Inherits="_default" %>
<%@ Register Src="Quaravio/ascx_web_menu.ascx" TagName="ascx_web_menu" TagPrefix="uc1" %>
<%@ Register Src="Quaravio/ascx_type_menu.ascx" TagName="ascx_type_menu" TagPrefix="uc1" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<uc1:ascx_web_menu ID="Web_menu1" runat="server" />
<uc1:ascx_type_menu ID="Type_menu1" runat="server" />
<h3>最新网店</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemCreated="Repeater1_ItemCreated"><ItemTemplate>
<tr><td><a href="users_<%# web_id %>.aspx"><%# web_name %></a></td><td><%# web_type %></td><td><%# web_web %></td><td><%# web_dress %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<h3>最新供求信息</h3>
<table>
<asp:Repeater ID="Repeater2" runat="server" OnItemCreated="Repeater2_ItemCreated"><ItemTemplate>
<tr><td><a href="info_info.aspx?info=<%# info_id %>"><%# info_title %></a></td><td><%# info_type %></td><td><%# info_gq %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<div class="ad"><%= _guanggao %></div>
<%= Skin.foot() %>
</form></body></html>
