<%@ Page Language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="Top" Src="UserControls/Top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Login" Src="UserControls/Login.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeSeach" Src="UserControls/HomeSeach.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeGongGao" Src="UserControls/HomeGongGao.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeTool" Src="UserControls/HomeTool.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeCz" Src="UserControls/HomeCz.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeCc" Src="UserControls/HomeCc.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeQz" Src="UserControls/HomeQz.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeQg" Src="UserControls/HomeQg.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeNews1" Src="UserControls/HomeNews1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeNews2" Src="UserControls/HomeNews2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeNews3" Src="UserControls/HomeNews3.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeHeTong" Src="UserControls/HomeHeTong.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeAgency" Src="UserControls/HomeAgency.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeCom" Src="UserControls/HomeCom.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomePic" Src="UserControls/HomePic.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HomeFb" Src="UserControls/HomeFb.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Link" Src="Link.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="UserControls/Footer.ascx" %>
<html>
<head><title>房产信息网</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Top id="Top1" runat="server" />
<table width="100%" border="0" cellpadding="4">
	<tr valign="top">
		<td width="25%">
			<div id="BoxLogin"><uc1:Login id="Login1" runat="server" /></div>
			<div id="BoxSeach"><uc1:HomeSeach id="HomeSeach1" runat="server" /></div>
			<div id="BoxGongGao"><uc1:HomeGongGao id="HomeGongGao1" runat="server" /></div>
			<div id="BoxTool"><uc1:HomeTool id="HomeTool1" runat="server" /></div>
		</td>
		<td width="50%">
			<div id="BoxCz"><uc1:HomeCz id="HomeCz1" runat="server" /></div>
			<div id="BoxCc"><uc1:HomeCc id="HomeCc1" runat="server" /></div>
			<div id="BoxQz"><uc1:HomeQz id="HomeQz1" runat="server" /></div>
			<div id="BoxQg"><uc1:HomeQg id="HomeQg1" runat="server" /></div>
			<div id="BoxNews1"><uc1:HomeNews1 id="HomeNews11" runat="server" /></div>
			<div id="BoxNews2"><uc1:HomeNews2 id="HomeNews21" runat="server" /></div>
			<div id="BoxNews3"><uc1:HomeNews3 id="HomeNews31" runat="server" /></div>
			<div id="BoxHeTong"><uc1:HomeHeTong id="HomeHeTong1" runat="server" /></div>
		</td>
		<td width="25%">
			<div id="BoxFb"><uc1:HomeFb id="HomeFb1" runat="server" /></div>
			<div id="BoxAgency"><uc1:HomeAgency id="HomeAgency1" runat="server" /></div>
			<div id="BoxCom"><uc1:HomeCom id="HomeCom1" runat="server" /></div>
			<div id="BoxPic"><uc1:HomePic id="HomePic1" runat="server" /></div>
		</td>
	</tr>
</table>
<div id="BoxLink"><uc1:Link id="Link1" runat="server" /></div>
<uc1:Footer id="Footer1" runat="server" />
</form>
</body>
</html>
