<%@ Control Language="C#" AutoEventWireup="true" Inherits="ascx_type_menu" %>
<div class="menu"><h3>分类</h3>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<p><%# Eval("type_name") %> <a href="type_web_<%# Eval("type_id") %>.aspx">网店(<%# Eval("type_websum") %>)</a> <a href="type_info_<%# Eval("type_id") %>.aspx">信息(<%# Eval("type_infosum") %>)</a></p>
</ItemTemplate></asp:Repeater>
</div>
