<%@ Page Language="C#" AutoEventWireup="true" Inherits="other" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h2><%= other_title %></h2>
<div class="info"><%= other_info %></div>
<%= Skin.foot() %>
</form></body></html>
