<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.ShowCom" %>
<html>
<head><title>公司介绍</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" width="760" border="0" cellpadding="3">
	<tr><td width="160" rowspan="4" valign="top"><img id="Logo" runat="server" width="150" alt="" /></td>
		<td><b><%= Server.HtmlEncode(Convert.ToString(ViewState["ZjName"])) %></b>　联系人：<asp:Label id="UserName" runat="server" /></td></tr>
	<tr><td>电话：<asp:Label id="Tel1" runat="server" />　电子邮件：<asp:Label id="UserMail" runat="server" /></td></tr>
	<tr><td>地址：<asp:Label id="Address" runat="server" /></td></tr>
	<tr><td>经营范围：<asp:Label id="JingYing" runat="server" /></td></tr>
	<tr><td colspan="2"><b>简介</b><br /><asp:Label id="Info" runat="server" /></td></tr>
	<tr><td colspan="2"><b><asp:Label id="SelfTitle" runat="server" /></b><br /><asp:Label id="SelfContent" runat="server" /></td></tr>
	<tr><td colspan="2"><b>最新新闻</b>
		<asp:DataList id="DataList1" runat="server" Width="100%">
			<ItemTemplate><a href="News_<%# DataBinder.Eval(Container.DataItem,"NewsID") %>.aspx" target="_blank"><%# Getlink(DataBinder.Eval(Container.DataItem,"Title").ToString(),DataBinder.Eval(Container.DataItem,"NewsID").ToString()) %></a></ItemTemplate>
		</asp:DataList>
	</td></tr>
</table>
</form>
</body>
</html>
