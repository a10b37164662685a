<%@ Page Language="C#" AutoEventWireup="true" Inherits="users" %>
<%@ Register Src="Quaravio/user/ascx_user_info.ascx" TagName="ascx_user_info" TagPrefix="uc1" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<h2><%= web_name %></h2>
<p>店主：<%= web_user %></p>
<p>邮箱：<%= web_email %></p>
<p>网址：<a href="<%= web_url %>"><%= web_url %></a></p>
<p>分类：<a href="type_web_<%= _typeid %>.aspx"><%= web_type %></a> 平台：<%= web_web %> 地区：<%= web_dress %> 登记时间：<%= web_time %></p>
<div class="info"><%= web_info %></div>
<uc1:ascx_user_info ID="User_info1" runat="server" />
<%= Skin.foot() %>
</form></body></html>
