<%@ Page Language="C#" AutoEventWireup="true" Inherits="user_editweb" %>
<%@ Register Src="Quaravio/user/ascx_user_menu.ascx" TagName="ascx_user_menu" TagPrefix="uc1" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title><%= Powered.website %></title></head>
<body><form id="form1" runat="server">
<%= Skin.head() %>
<uc1:ascx_user_menu ID="User_menu1" runat="server" />
<h3>修改网店资料</h3>
<p>用户名：<input id="user" runat="server" type="text" readonly="readonly" /></p>
<p>邮箱：<input id="email" runat="server" type="text" /></p>
<p>网店名称：<input id="name" runat="server" type="text" /></p>
<p>网店网址：<input id="url" runat="server" type="text" /></p>
<p>分类：<select id="type" runat="server"></select></p>
<p>网店平台：<select id="web" runat="server"><option>淘宝</option><option>拍拍</option><option>易趣</option><option>独立网店</option></select>
 地区：<select id="dress" runat="server"><option>北京</option><option>上海</option><option>广东</option><option>浙江</option><option>江苏</option><option>其他</option></select></p>
<p>网店介绍（可用HTML）：<br /><textarea id="info_text" cols="60" rows="6" onchange="document.getElementById('info').value = this.value;"></textarea><input id="info" runat="server" type="hidden" /></p>
<script type="text/javascript">document.getElementById('info_text').value = document.getElementById('info').value;</script>
<p><input id="Submit1" runat="server" type="submit" value="修改" onserverclick="Submit1_ServerClick" /></p>
<%= Skin.foot() %>
</form></body></html>
