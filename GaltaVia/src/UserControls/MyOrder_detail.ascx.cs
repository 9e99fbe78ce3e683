/*
 * Shows one order of the signed-in user, with the user id taken from session and the order number
 * from the query string on every request. On the first load BindOrder binds the order's item rows
 * into DataList1 and adds each item's Price label into lblTotal. Bind then reads the order header
 * row and computes the grand total from that lblTotal text. The order of the two calls matters:
 * Bind parses lblTotal as a decimal, so BindOrder must fill it first. Both queries filter by
 * UserId and OrderNum together, so an order number that does not belong to the session user
 * matches no rows.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	
	///	MyOrder_detail 的摘要说明。
	/// </summary>
	public class MyOrder_detail : System.Web.UI.UserControl
	{
		/// <summary>
		/// Database helper used by every query in this control; each control instance creates its
		/// own.
		/// </summary>
		protected DataBase obj=new DataBase();    
		protected System.Web.UI.WebControls.DataList DataList1;

        /// <summary>
        /// Filled from session on every Load, postbacks included, before any query uses it.
        /// </summary>
        public string UserId;
        /// <summary>
        /// Filled from the OrderNum query-string value on every Load; null when the parameter is
        /// absent, which SqlText turns into an empty string.
        /// </summary>
        public string OrderNum;
        protected System.Web.UI.WebControls.Label OrderNumText;
        protected System.Web.UI.WebControls.Label OrderTime;
        protected System.Web.UI.WebControls.Label UserName;
        protected System.Web.UI.WebControls.Label HomePhone;
        protected System.Web.UI.WebControls.Label Address;
        protected System.Web.UI.WebControls.Label ZipCode;
        protected System.Web.UI.WebControls.Label PayType;
        protected System.Web.UI.WebControls.Label UserMail;
        protected System.Web.UI.WebControls.Label PayPrice;
        protected System.Web.UI.WebControls.Label Memo;
        protected System.Web.UI.WebControls.Label lblTotal;
        protected System.Web.UI.WebControls.Label lblPayPrice;
        protected System.Web.UI.WebControls.Label AllPriceText;
        protected System.Web.UI.WebControls.Label UserRate;
        protected System.Web.UI.WebControls.Label ReMark;

		#region Web 窗体设计器生成的代码

		private void Page_Load(object sender, System.EventArgs e)
		{
            UserId = Convert.ToString(Session["UserId"]);
            OrderNum = Request.QueryString["OrderNum"];
            if (!IsPostBack)
            {
                // Shows the session rate first; Bind replaces it with the rate stored on the order
                // when the order row is found.
                UserRate.Text = Convert.ToString(Session["UserRate"]);
                BindOrder();
                Bind();
            }
		}
 

 

		/// <summary>
		/// 设计器支持所需的方法 - 请不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        #region 绑定数据
        public void Bind()
        {
            string sql;
            System.Data.OleDb.OleDbDataReader dr;
			// Both values pass through SqlText so they can sit inside the quoted literals.
			sql = "select * from OrderList  where UserId='"+SqlText(UserId)+"'and OrderNum='"+SqlText(OrderNum)+"'";
            dr = obj.GetDataReader(sql);
            // Only the first matching row is read; with no row the labels keep their markup text
            // and AllPriceText is not computed.
            if (dr.Read())
            {
                OrderTime.Text = dr["OrderTime"].ToString();
                UserName.Text = dr["RecName"].ToString();
                HomePhone.Text = dr["RecPhone"].ToString();
                UserMail.Text = dr["RecMail"].ToString();
                Address.Text = dr["RecAddress"].ToString();
                ZipCode.Text = dr["ZipCode"].ToString();
                ReMark.Text = dr["ReMark"].ToString();
                PayType.Text = dr["PayType"].ToString();
                PayPrice.Text = dr["PayPrice"].ToString();
                // The same PayPrice value is shown in two labels.
                lblPayPrice.Text = dr["PayPrice"].ToString();
                UserRate.Text = dr["UserRate"].ToString();
                // Grand total is item total times rate plus pay price, e.g. lblTotal 200, UserRate
                // 0.9 and PayPrice 10 give 200*0.9+10 = 190.0. Convert.ToDecimal throws on empty
                // or non-numeric text, so all three labels must hold numbers here.
                AllPriceText.Text = Convert.ToString(Convert.ToDecimal(lblTotal.Text) * Convert.ToDecimal(UserRate.Text) + Convert.ToDecimal(PayPrice.Text));

            }
            // Closed whether or not a row was read.
            dr.Close();
            // Taken from the query string, so it is shown even when no order row matched.
            OrderNumText.Text  = OrderNum;

            
           
           
        }
        #endregion

        #region 获取支付金额
        /// <summary>
        /// Multiplies the quantity, parsed as int, by the unit price, parsed as decimal, e.g. "3"
        /// and "12.50" give "37.50"; non-numeric input throws.
        /// </summary>
        public string GetAllPrice(string ShopSum,string BuyPrice)
        {
            return (Convert.ToInt32(ShopSum) * Convert.ToDecimal(BuyPrice)).ToString();
        }
        #endregion

        #region 绑定订单
        public void BindOrder()
        {
            string sql;
            System.Data.DataSet objSet;
            decimal PriceSum;
            int i;
            Label lblPriceBox;
            
            // Item rows for this user and order, newest OrderTime first.
            sql = "select * FROM OrderDetail where UserId='" + SqlText(UserId) + "' and OrderNum='"+SqlText(OrderNum)+"'order by OrderTime desc ";
				
			// The table name "a" is the key the loop below uses to count rows.
			objSet= obj.GetDataSet(sql,"a");
            DataList1.DataSource= objSet;
            DataList1.DataBind();

            PriceSum = 0;
            // Relies on DataList1 having one item per row in the same order, so Items[i] matches
            // row i; each item template must contain a Label with id Price whose text parses as a
            // decimal.
            for (i = 0; i < objSet.Tables["a"].Rows.Count; i++)
            {
                lblPriceBox = (Label)DataList1.Items[i].FindControl("Price");
                PriceSum += Convert.ToDecimal(lblPriceBox.Text);
            }
            // Bind later reads this text back as a decimal; with no rows it holds "0".
            lblTotal.Text = PriceSum.ToString();

           
            
        }
        #endregion

        #region SQL字符串转义
        /// <summary>
        /// Doubles each single quote so the value can be placed inside a quoted SQL literal, e.g.
        /// O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
	}
}
