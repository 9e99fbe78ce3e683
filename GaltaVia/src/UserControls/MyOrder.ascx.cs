/*
 * Lists the session user's OrderList rows in DataList1, newest OrderTime first. The bound template
 * gets each order's total from GetAllPrice, which runs a query per call, and gets a coloured
 * status label from GetState.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
    
	/// <summary>
	///		MyOrder 的摘要说明。
	/// </summary>
    public class MyOrder : System.Web.UI.UserControl
	{
		protected DataBase obj= new DataBase();
		protected DataList DataList1;
		public string UserId;
		#region 事件处理
		/// <summary>页加载</summary>
		private void Page_Load(object sender, EventArgs e)
		{
			// UserId is read on every load; Convert.ToString gives an empty string when the
			// session has no value.
			UserId=Convert.ToString(Session["UserId"]);
			if(!IsPostBack)
			  BindData(); 
		}
		/// <summary>页初始化</summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		/// 初始化设计器
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion 
		#region 自定义方法
		/// <summary>绑定数据</summary>
		public void BindData()
		{
		  string sql="select * FROM OrderList where UserId='"+UserId.Replace("'","''")+"' order by OrderTime desc ";
		  DataList1.DataSource=obj.GetDataSet(sql,"a");
		  DataList1.DataBind();
		}
		/// <summary> 订单总价钱</summary> 
		public string GetAllPrice(string OrderNum,string PayPrice,string UserRate){
			// A null OrderNum is replaced by an empty string, so Replace is only called on a real
			// value.
			string sql="select sum(BuyPrice*ShopSum) as OrderAllSum from OrderDetail  where OrderNum='"+(OrderNum==null?"":OrderNum.Replace("'","''"))+"'";
			string OrderAllSum="";
			OleDbDataReader dr=obj.GetDataReader(sql);
			if(dr.Read())
			  OrderAllSum=dr["OrderAllSum"].ToString();
			dr.Close();		
			try
			{
			  // Total = sum × UserRate + PayPrice with the ￥ sign stripped. Example: sum 200, rate
			  // 0.9 and "￥10" give 180.0 + 10 = "190.0". Any conversion failure, such as an empty
			  // sum, is swallowed and the raw sum string is returned.
			  OrderAllSum=Convert.ToString(Convert.ToDecimal(OrderAllSum)*Convert.ToDecimal(UserRate)+Convert.ToDecimal(PayPrice.Replace("￥","")));
			}
			catch{}
			
			return OrderAllSum;
		}

		public string GetState(string State){
			string StateStr="";
			// "0" gives a blue label, "1" a red one, and any other value an empty string.
			if(State=="0")
				StateStr="<font color=blue>未处理</font>";
			if(State=="1")
				StateStr="<font color=red>已处理</font>";
			return StateStr;

		}

		#endregion

	}
}
