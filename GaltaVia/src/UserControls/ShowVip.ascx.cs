/*
 * Shows one member's BuyInfo listings in two paged lists: InfoType 2 rows in DataList1 with
 * AspNetPager1 and InfoType 1 rows in DataList2 with AspNetPager2. On first load the member is
 * looked up in UserMain by the num query-string value, and the found UserId is kept in ViewState
 * so postback page changes still filter by the same member. OnInit attaches both PageChanged
 * handlers, and each handler stores its new index and rebinds only its own list. Two helpers turn
 * a type code into a label and an address into a link to ShowHouse.aspx.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForLcy;

	/// <summary>
	
	///	ShowVip 的摘要说明。
	/// </summary>
	public class ShowVip : System.Web.UI.UserControl
	{
            protected DataBase obj=new DataBase();   
            public string UserId="";
            protected System.Web.UI.WebControls.DataList DataList1;
            protected System.Web.UI.WebControls.DataList DataList2;
            protected WebControlForLcy.AspNetPager AspNetPager1;
            protected WebControlForLcy.AspNetPager AspNetPager2;
		#region Web 窗体设计器生成的代码

		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                int num = 0;
                // A missing num falls back to 0; a non-numeric value makes Convert.ToInt32 throw.
                if (Request.QueryString["num"] != null)
                    num = Convert.ToInt32(Request.QueryString["num"]);
                // num is an int, so it is placed in the SQL unquoted.
                System.Data.OleDb.OleDbDataReader dr = obj.GetDataReader("select * from UserMain where num=" + num + "");
                // When no row matches, ViewState gets no UserId and the counts and lists below run
                // with an empty UserId, since Convert.ToString of null gives "".
                if (dr.Read())
                    ViewState["UserId"] = dr["UserId"].ToString();
                dr.Close();
                string sql = "SELECT count(InfoID) FROM BuyInfo where UserId='" + SqlText(Convert.ToString(ViewState["UserId"])) + "' and InfoType=2";
                // Each pager's RecordCount is set before its own list is bound.
                AspNetPager1.RecordCount = obj.RecordCount(sql);
                BindData1();


                string sql2 = "SELECT count(InfoID) FROM BuyInfo where UserId='" + SqlText(Convert.ToString(ViewState["UserId"])) + "' and InfoType=1";
                AspNetPager2.RecordCount = obj.RecordCount(sql2);
                BindData2();
                

            }

		}
 

 

		/// <summary>
		/// 设计器支持所需的方法 - 请不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitPage();
			// Both pager handlers are attached before the designer code and before base.OnInit.
			InitPage2();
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
        public void InitPage()
        {
            // Attached during OnInit, so the handler is in place by the time postback events are
            // raised.
            AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(AspNetPager1_PageChanged);
        }
        #endregion
        #region 绑定数据
        public void InitPage2()
        {
            AspNetPager2.PageChanged += new WebControlForLcy.PageChangedEventHandler(AspNetPager2_PageChanged);
        }
        #endregion

        #region 绑定数据
        public void BindData1()
        {
            string sql = "SELECT  * FROM BuyInfo  where UserId='"+SqlText(Convert.ToString(ViewState["UserId"]))+"' and InfoType=2 order by AddTime desc";
            // Pager one's size and index go with the InfoType 2 query.
            DataList1.DataSource = obj.GetPageDataSet(sql, AspNetPager1.PageSize, AspNetPager1.CurrentPageIndex, "a");
            DataList1.DataBind();
            
        }
        #endregion
        #region 绑定数据
        public void BindData2()
        {
            string sql = "SELECT  * FROM BuyInfo  where UserId='" + SqlText(Convert.ToString(ViewState["UserId"])) + "' and InfoType=1 order by AddTime desc";
            // Pager two's size and index go with the InfoType 1 query; the two pagers move
            // independently.
            DataList2.DataSource = obj.GetPageDataSet(sql, AspNetPager2.PageSize, AspNetPager2.CurrentPageIndex, "a");
            DataList2.DataBind();
        }
        #endregion
        private void AspNetPager1_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e)
        {
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            BindData1();
        }

        private void AspNetPager2_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e)
        {
            AspNetPager2.CurrentPageIndex = e.NewPageIndex;
            BindData2();
        }
        #region 获取会员类型
        /// <summary>
        /// Maps "1" and "2" to their labels; any other value, null included, returns an empty
        /// string.
        /// </summary>
        public string GetHyType(string HyType)
        {
            string HyTypeName = "";
            switch (HyType)
            {
                case "1":
                    {
                        HyTypeName = "个人";
                        break;
                    }
                case "2":
                    {
                        HyTypeName = "中介";
                        break;
                    }

            }
            return HyTypeName;
        }
        #endregion
        #region 获取地区链接
        public string Getlink(string Address, string InfoID)
        {
            // The address is cut through Tool.GetStringFormat with a limit of 17 and then
            // HTML-encoded; InfoID goes into the href as given.
            Address = Tool.GetStringFormat(Address, 17);
            return "<a  href=ShowHouse.aspx?InfoID="+InfoID+" target=_blank>"+HttpUtility.HtmlEncode(Address)+"</a>";
        }
        #endregion

        #region SQL字符串转义
        /// <summary>
        /// Doubles single quotes for quoted SQL literals; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
	}
}
