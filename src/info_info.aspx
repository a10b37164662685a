<%@ Page Language="C#" AutoEventWireup="true" Inherits="info_info" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h2><%= _title %></h2>
<p>分类：<a href="type_info_<%= _typeid %>.aspx"><%= _type %></a> 供求：<%= _gq %> 发布者：<a href="users_<%= _userid %>.aspx"><%= _user %></a> 时间：<%= _time %></p>
<div class="info"><%= _info %></div>
<%= Skin.foot() %>
</form></body></html>
