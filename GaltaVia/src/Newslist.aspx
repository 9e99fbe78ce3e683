<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.NewsList" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<%@ Register TagPrefix="uc1" TagName="NewsClass" Src="UserControls/NewsClass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="LefHot" Src="UserControls/LefHot.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Left_List1" Src="UserControls/Left_List1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Left_List2" Src="UserControls/Left_List2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Left_List3" Src="UserControls/Left_List3.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Left_List4" Src="UserControls/Left_List4.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SiteSearch" Src="UserControls/SiteSearch.ascx" %>
<html>
<head><title><%= ClassName %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" width="760" border="0" cellpadding="3">
	<tr>
		<td width="220" valign="top">
			<uc1:SiteSearch id="SiteSearch1" runat="server" />
			<uc1:NewsClass id="NewsClass1" runat="server" />
			<uc1:LefHot id="LefHot1" runat="server" />
		</td>
		<td valign="top">
			<b><%= ClassName %></b>
			<asp:DataList id="DataList1" runat="server" Width="100%">
				<ItemTemplate><a href="News_<%# DataBinder.Eval(Container.DataItem,"NewsID") %>.aspx" target="_blank"><%# Getlink(DataBinder.Eval(Container.DataItem,"Title").ToString(),DataBinder.Eval(Container.DataItem,"NewsID").ToString()) %></a>　<%# DataBinder.Eval(Container.DataItem,"AddTime","{0:yyyy-MM-dd}") %></ItemTemplate>
			</asp:DataList>
			<lcy:AspNetPager id="AspNetPager1" runat="server" />
		</td>
		<td width="200" valign="top">
			<uc1:Left_List1 id="Left_List11" runat="server" />
			<uc1:Left_List2 id="Left_List21" runat="server" />
			<uc1:Left_List3 id="Left_List31" runat="server" />
			<uc1:Left_List4 id="Left_List41" runat="server" />
		</td>
	</tr>
</table>
</form>
</body>
</html>
