<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_editother" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title><script type="text/javascript" src="../pager.js"></script></head>
<body><form id="form1" runat="server">
<h3>修改页面</h3>
<p>标题：<input id="title" runat="server" type="text" /></p>
<p>内容（可用HTML）：<br /><textarea id="info" runat="server" cols="60" rows="10"></textarea></p>
<p><input id="edit" runat="server" type="submit" value="修改" onserverclick="edit_ServerClick" /> <input id="Submit1" runat="server" type="submit" value="返回" onserverclick="Submit1_ServerClick" /></p>
</form></body></html>
