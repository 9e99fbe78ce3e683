<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.ShowHouse" %>
<html>
<head><title>房源信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" width="760" border="0" cellpadding="3">
	<tr><td colspan="4"><b>房源信息</b>　<a id="Fav" href="AddFav.aspx?InfoID=<%= Convert.ToInt32(Request.QueryString["InfoID"]) %>" target="_blank">加入收藏夹</a></td></tr>
	<tr><td colspan="4"><asp:Label id="InfoType" runat="server" /></td></tr>
	<tr><td width="15%">地址：</td><td colspan="3"><asp:Label id="Address" runat="server" /></td></tr>
	<tr><td>地区：</td><td width="35%"><asp:Label id="ShiName" runat="server" /></td><td width="15%">房屋类型：</td><td><asp:Label id="FangType" runat="server" /></td></tr>
	<tr><td>户型：</td><td><asp:Label id="Huxi" runat="server" /></td><td>面积：</td><td><asp:Label id="Area" runat="server" />㎡</td></tr>
	<tr><td>价格：</td><td><asp:Label id="Price" runat="server" /> <asp:Label id="JieType" runat="server" /></td><td>装修：</td><td><asp:Label id="ZhangXu" runat="server" /></td></tr>
	<tr><td>朝向：</td><td><asp:Label id="FangXiang" runat="server" /></td><td>楼层：</td><td>第<asp:Label id="Cheng1" runat="server" />层 共<asp:Label id="Cheng2" runat="server" />层</td></tr>
	<tr><td>交通情况：</td><td colspan="3"><asp:Label id="JTQK" runat="server" /></td></tr>
	<tr><td>说明：</td><td colspan="3"><asp:Label id="Content" runat="server" /></td></tr>
	<tr><td>联系人：</td><td><asp:Label id="LinkMan" runat="server" /></td><td>电子邮件：</td><td><asp:Label id="InfoMail" runat="server" /></td></tr>
	<tr><td>电话1：</td><td><asp:Label id="Tel1" runat="server" /></td><td>电话2：</td><td><asp:Label id="Tel2" runat="server" /></td></tr>
	<tr><td>发布时间：</td><td><asp:Label id="AddTime" runat="server" /></td><td>有效期：</td><td><asp:Label id="EndDay" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
