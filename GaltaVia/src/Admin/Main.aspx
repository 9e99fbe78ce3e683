<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.Main" %>
<html>
<head><title>网站管理</title></head>
<frameset cols="180,*">
	<frame name="left" src="admin_left.aspx">
	<frame name="main" src="Config.aspx">
</frameset>
</html>
