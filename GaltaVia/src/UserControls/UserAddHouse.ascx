<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.UserAddHouse" %>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>发布出租信息</b>（带 * 号的为必填项）<asp:Label id="lblMsg" runat="server" /></td></tr>
	<tr><td>所在区域：</td><td><asp:DropDownList id="dropArea" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="dropArea" ErrorMessage="请选择区域" /></td></tr>
	<tr><td>地址：</td><td><asp:TextBox id="Addr" runat="server" Columns="40" /> *
		<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="Addr" ErrorMessage="请填写地址" /></td></tr>
	<tr><td>房屋类型：</td><td><asp:DropDownList id="dropHouseType" runat="server" /> *
		<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="dropHouseType" ErrorMessage="请选择房屋类型" /></td></tr>
	<tr><td>户型：</td><td><asp:DropDownList id="HuXi" runat="server" /> *
		<asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="HuXi" ErrorMessage="请选择户型" /></td></tr>
	<tr><td>装修情况：</td><td><asp:DropDownList id="ZhuangXu" runat="server" /></td></tr>
	<tr><td>朝向：</td><td><select id="dropDirection" runat="server"><option>南北</option><option>东西</option><option>朝南</option><option>朝北</option><option>朝东</option><option>朝西</option></select></td></tr>
	<tr><td>物业类型：</td><td><asp:DropDownList id="Wy" runat="server"><asp:ListItem>住宅</asp:ListItem><asp:ListItem>公寓</asp:ListItem><asp:ListItem>别墅</asp:ListItem><asp:ListItem>写字楼</asp:ListItem><asp:ListItem>商铺</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td>楼层：</td><td>第 <asp:DropDownList id="Cheng1" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem></asp:DropDownList> 层，共 <asp:DropDownList id="Cheng2" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem></asp:DropDownList> 层</td></tr>
	<tr><td>面积：</td><td><asp:TextBox id="Square" runat="server" Columns="8" /> 平方米
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Square" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="面积须为数字" /></td></tr>
	<tr><td>价格：</td><td><asp:TextBox id="Price" runat="server" Columns="8" /> <asp:Label id="lblPrice2" runat="server" Text="元/月" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="Price" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="价格须为数字" /></td></tr>
	<tr><td>交通情况：</td><td><asp:TextBox id="JTQK" runat="server" Columns="40" /></td></tr>
	<tr><td>其他说明：</td><td><asp:TextBox id="Other" runat="server" TextMode="MultiLine" Rows="5" Columns="40" /></td></tr>
	<tr><td>有效期：</td><td><select id="dropExpire" runat="server"><option>一个月</option><option>三个月</option><option>半年</option><option>一年</option></select></td></tr>
	<tr><td>联系人：</td><td><asp:TextBox id="LinkMan" runat="server" /> *
		<asp:RequiredFieldValidator id="Requiredfieldvalidator5" runat="server" ControlToValidate="LinkMan" ErrorMessage="请填写联系人" /></td></tr>
	<tr><td>电子邮件：</td><td><asp:TextBox id="Email" runat="server" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不对" /></td></tr>
	<tr><td>联系电话：</td><td><asp:TextBox id="Tel1" runat="server" /> *
		<asp:RequiredFieldValidator id="Requiredfieldvalidator6" runat="server" ControlToValidate="Tel1" ErrorMessage="请填写联系电话" /></td></tr>
	<tr><td>手机：</td><td><asp:TextBox id="Tel2" runat="server" /> *
		<asp:RequiredFieldValidator id="Requiredfieldvalidator7" runat="server" ControlToValidate="Tel2" ErrorMessage="请填写手机" /></td></tr>
	<tr><td></td><td><asp:Button id="btnSubmit" runat="server" Text="发布" /></td></tr>
</table>
