<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomeSeach" %>
<table border="0" cellpadding="2">
	<tr><td colspan="2"><b>房源搜索</b></td></tr>
	<tr><td>类型：</td><td><select id="InfoType" runat="server">
		<option value="1">出租</option>
		<option value="2">出售</option>
		<option value="3">求租</option>
		<option value="4">求购</option>
	</select></td></tr>
	<tr><td>地区：</td><td><asp:DropDownList id="dropArea" runat="server" /></td></tr>
	<tr><td>户型：</td><td><asp:DropDownList id="HuXi" runat="server" /></td></tr>
	<tr><td>价格：</td><td><select id="Price" runat="server">
		<option value="">价格不限</option>
		<option value="0,50">50以下</option>
		<option value="50,100">50-100</option>
		<option value="100,500">100-500</option>
		<option value="500,1000">500-1000</option>
		<option value="1000,3000">1000-3000</option>
		<option value="3000,0">3000以上</option>
	</select> (租金：元/月，售价：万元)</td></tr>
	<tr><td>面积：</td><td><select id="Area" runat="server">
		<option value="">面积不限</option>
		<option value="0,50">50平米以下</option>
		<option value="50,80">50-80平米</option>
		<option value="80,100">80-100平米</option>
		<option value="100,150">100-150平米</option>
		<option value="150,200">150-200平米</option>
		<option value="200,0">200平米以上</option>
	</select></td></tr>
	<tr><td></td><td><asp:Button id="Button1" runat="server" Text="搜索" CausesValidation="false" /></td></tr>
</table>
