<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_right" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<p><%= _banben %></p>
</form></body></html>
