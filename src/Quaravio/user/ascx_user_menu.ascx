<%@ Control Language="C#" AutoEventWireup="true" Inherits="ascx_user_menu" %>
<div class="menu"><h3>会员中心</h3>
<p><a href="user_editweb.aspx">修改网店资料</a> | <a href="user_addinfo.aspx">发布信息</a> | <a href="user_myinfo.aspx">我的信息</a> | <a href="user_editpass.aspx">修改密码</a> | <a href="users_<%= _webid %>.aspx">我的网店页面</a></p></div>
