<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_hbbs" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>回复留言</h3>
<p><textarea id="hinfo" runat="server" cols="60" rows="6"></textarea></p>
<p><input id="edit" runat="server" type="submit" value="回复" onserverclick="edit_ServerClick" /> <input id="Submit1" runat="server" type="submit" value="返回" onserverclick="Submit1_ServerClick" /></p>
</form></body></html>
