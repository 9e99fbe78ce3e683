<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomeNews3" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>相关资讯</b></td><td align="right"><a href="Newslist.aspx?ClassID=3">更多</a></td></tr>
</table>
<asp:DataList id="DataList1" runat="server" Width="100%">
	<ItemTemplate>
		<%# Getlink(Convert.ToString(DataBinder.Eval(Container.DataItem,"Title")),Convert.ToString(DataBinder.Eval(Container.DataItem,"NewsID"))) %>
		<%# DataBinder.Eval(Container.DataItem,"AddTime","{0:MM-dd}") %>
	</ItemTemplate>
</asp:DataList>
