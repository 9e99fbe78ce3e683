<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.SiteSearch" %>
<table border="0" cellpadding="2">
	<tr><td><b>房源搜索</b></td></tr>
	<tr><td>
		<select id="InfoType" runat="server">
			<option value="1" selected="selected">出租</option>
			<option value="2">出售</option>
			<option value="3">求租</option>
			<option value="4">求购</option>
		</select>
		<asp:DropDownList id="dropArea" runat="server" />
		<asp:DropDownList id="HuXi" runat="server" />
	</td></tr>
	<tr><td>
		价格：<select id="Price" runat="server">
			<option value="" selected="selected">价格不限</option>
			<option value="0,50">50以下</option>
			<option value="50,100">50-100</option>
			<option value="100,500">100-500</option>
			<option value="500,1000">500-1000</option>
			<option value="1000,2000">1000-2000</option>
			<option value="2000,5000">2000-5000</option>
			<option value="5000,0">5000以上</option>
		</select>（租：元/月，售：万元）
	</td></tr>
	<tr><td>
		面积：<select id="Area" runat="server">
			<option value="" selected="selected">面积不限</option>
			<option value="0,50">50㎡以下</option>
			<option value="50,80">50-80㎡</option>
			<option value="80,120">80-120㎡</option>
			<option value="120,200">120-200㎡</option>
			<option value="200,0">200㎡以上</option>
		</select>
		<asp:Button id="Button1" runat="server" Text="搜索" CausesValidation="false" />
	</td></tr>
</table>
