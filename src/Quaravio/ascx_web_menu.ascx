<%@ Control Language="C#" AutoEventWireup="true" Inherits="ascx_web_menu" %>
<div class="menu"><h3>公告</h3><%= _gonggao %><h3>推荐</h3><%= _tuijian %></div>
