<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Com_New_List" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<table border="0" cellpadding="3">
	<tr><td><b>文章管理</b></td></tr>
	<tr><td>
		<asp:DataList id="DataList1" runat="server">
			<HeaderTemplate>选择 | 标题 | 分类 | 状态 | 发表时间</HeaderTemplate>
			<ItemTemplate>
				<asp:CheckBox id="CheckBox1" runat="server" />
				<asp:Label id="NewsID" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"NewsID") %>' />
				<a href="ShowNews.aspx?NewsID=<%# DataBinder.Eval(Container.DataItem,"NewsID") %>" target="_blank"><%# DataBinder.Eval(Container.DataItem,"Title") %></a>
				| <%# GetClassName(DataBinder.Eval(Container.DataItem,"ClassID").ToString()) %>
				| <%# GetIsShow(DataBinder.Eval(Container.DataItem,"IsShow").ToString()) %>
				| <%# DataBinder.Eval(Container.DataItem,"AddTime") %>
			</ItemTemplate>
		</asp:DataList>
	</td></tr>
	<tr><td><asp:Button id="ButtonPm" runat="server" Text="置顶选中文章" /> （仅限认证会员）</td></tr>
	<tr><td><lcy:AspNetPager id="AspNetPager1" runat="server" /></td></tr>
</table>
