<%@ Page Language="C#" AutoEventWireup="true" Inherits="message" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h3>提示信息</h3>
<p><%= _messinfo %></p>
<%= Skin.foot() %>
</form></body></html>
