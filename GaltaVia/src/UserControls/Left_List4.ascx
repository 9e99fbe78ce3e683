<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Left_List4" %>
<table border="0" cellpadding="2" width="100%">
	<tr><td><b>合同范文</b> <a href="Newslist.aspx?ClassID=4">更多</a></td></tr>
	<tr><td>
		<asp:DataList id="DataList1" runat="server" Width="100%">
			<ItemTemplate><a href="News_<%# DataBinder.Eval(Container.DataItem,"NewsID") %>.aspx" target="_blank"><%# Getlink(DataBinder.Eval(Container.DataItem,"Title").ToString(),DataBinder.Eval(Container.DataItem,"NewsID").ToString()) %></a></ItemTemplate>
		</asp:DataList>
	</td></tr>
</table>
