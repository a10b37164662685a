<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_admin_backup" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>备份数据库</h3>
<p>数据库名：<input id="sql_name" runat="server" type="text" /></p>
<p><input id="save" runat="server" type="submit" value="备份" onserverclick="save_ServerClick" /></p>
</form></body></html>
