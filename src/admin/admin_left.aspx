<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_left" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<p>管理员：<%= _name %></p>
<p><a href="admin_yanweb.aspx" target="right">待审核网店</a></p>
<p><a href="admin_adminweb.aspx" target="right">已审核网店</a></p>
<p><a href="admin_yaninfo.aspx" target="right">待审核信息</a></p>
<p><a href="admin_admininfo.aspx" target="right">已审核信息</a></p>
<p><a href="admin_adminbbs.aspx" target="right">留言管理</a></p>
<p><a href="admin_adminother.aspx" target="right">其他页面</a></p>
<p><a href="admin_backup.aspx" target="right">备份数据库</a></p>
<p><a href="../default.aspx" target="_top">网站首页</a></p>
</form></body></html>
