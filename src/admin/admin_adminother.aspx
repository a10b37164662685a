<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_adminother" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>其他页面</h3>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<p><a href="admin_editother.aspx?other=<%# Eval("other_id") %>"><%# Eval("other_title") %></a></p>
</ItemTemplate></asp:Repeater>
</form></body></html>
