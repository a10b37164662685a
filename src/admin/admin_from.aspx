<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_from" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>网店联盟信息发布系统 后台管理</title></head>
<frameset cols="200,*"><frame name="left" src="admin_left.aspx" /><frame name="right" src="admin_right.aspx" /></frameset>
</html>
