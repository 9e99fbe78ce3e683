<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.NewsClass" %>
<table border="0" cellpadding="2" width="100%">
	<tr><td><b>新闻分类</b></td></tr>
	<tr><td>
		<asp:DataList id="DataList1" runat="server" Width="100%">
			<ItemTemplate><a href="Newslist.aspx?ClassID=<%# DataBinder.Eval(Container.DataItem,"ClassID") %>"><%# DataBinder.Eval(Container.DataItem,"ClassName") %></a></ItemTemplate>
		</asp:DataList>
	</td></tr>
</table>
