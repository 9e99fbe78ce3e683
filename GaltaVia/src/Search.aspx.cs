/*
 * Lists published BuyInfo listings that match filters from the query string, one page at a time
 * through an AspNetPager. GetWhere builds one shared WHERE clause from InfoType, ShiName, HuxiID,
 * Price and Area. The count query in Page_Load and the page query in BindData both append it, so
 * the pager total and the rows shown use the same filter. The first request sets RecordCount and
 * binds page one; later pages come from the PageChanged handler, which OnInit attaches through
 * InitPage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebControlForLcy;
namespace GaltaVia
{
	/// <summary>
	/// Search 的摘要说明。
	/// </summary>
	public class Search : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected WebControlForLcy.AspNetPager AspNetPager1;
	

		protected DataBase obj=new DataBase();
		public string PriceUnitText="";
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
				PriceUnitText=Request.QueryString["InfoType"];
				// Types 1 and 3 get a monthly-rent unit and types 2 and 4 a total-price unit; any
				// other value leaves the raw query-string value, or null, in PriceUnitText.
				switch(PriceUnitText)
				{
					case "1":
						PriceUnitText="元/月";
						break;
					case "2":
						PriceUnitText="总价(万元)";
						break;
					case "3":
						PriceUnitText="元/月";
						break;
					case "4":
						PriceUnitText="总价(万元)";
						break;
				}
			if(!IsPostBack)
			{
				AspNetPager1.RecordCount=obj.RecordCount("SELECT count(InfoID) FROM BuyInfo"+GetWhere());
				BindData();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitPage();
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
		
		public void InitPage()
		{
			// Attached during init so the handler is in place when the pager raises PageChanged on
			// a postback.
			this.AspNetPager1.PageChanged+=new PageChangedEventHandler(AspNetPager1_PageChanged);
		}
		public void BindData()
		{ 
			string SQL="SELECT  * FROM BuyInfo "+GetWhere()+" order by AddTime desc";
			DataSet ds=obj.GetPageDataSet(SQL,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");
			DataList1.DataSource=ds;
			DataList1.DataBind();
		}
		public string GetWhere()
		{ 
			
			// A missing InfoType converts to 0 instead of failing, and only rows with IsShow=1 are
			// listed.
			string SQL=" where IsShow=1 and InfoType="+Convert.ToInt32(Request.QueryString["InfoTYpe"]);
			if(Request.QueryString["ShiName"]!=null)
				SQL+=" and ShiName='"+Request.QueryString["ShiName"].Replace("'","''")+"'";
			if(Request.QueryString["HuxiID"]!=null)
				SQL+=" and HuxiID="+Convert.ToInt32(Request.QueryString["HuxiID"])+"";
			if(Request.QueryString["Price"]!=null)
			{
				// Price arrives as "start,end" and is split at its last comma. "500,1000" gives
				// Price>=500 and Price<1000, while "1000,0" has no end above its start and becomes
				// only Price>=1000.
				int PriceStart=Convert.ToInt32(Request.QueryString["Price"].Substring(0,Request.QueryString["Price"].LastIndexOf(",")));
				int PriceEnd=Convert.ToInt32(Request.QueryString["Price"].Substring(Request.QueryString["Price"].LastIndexOf(",")+1));
				if(PriceStart<PriceEnd)
				{
					SQL+=" and Price>="+PriceStart+" and Price<"+PriceEnd+"";
				}
				else
				{
					SQL+=" and Price>="+PriceStart+" ";
				}
			} 
			if(Request.QueryString["Area"]!=null)
			{
				// Uses the same "start,end" parsing as Price, applied to Area.
				int AreaStart=Convert.ToInt32(Request.QueryString["Area"].Substring(0,Request.QueryString["Area"].LastIndexOf(",")));
				int AreaEnd=Convert.ToInt32(Request.QueryString["Area"].Substring(Request.QueryString["Area"].LastIndexOf(",")+1));
				if(AreaStart<AreaEnd)
				{
					SQL+=" and Area>="+AreaStart+" and Area<"+AreaEnd+"";
				}
				else
				{
					SQL+=" and Area>="+AreaStart+" ";
				}
			}
			return SQL;
		}
		public string GetInfoType(string InfoType)
		{
			string str="";
			//InfoType=1 出租  2 出售 3 求租 4 求购
			switch(InfoType)
			{
				case "1":
					str="出租";
					break;
				case "2":
					str="出售";
					break;
				case "3":
					str="求租";
					break;
				case "4":
					str="求购";
					break; 
			}
			return str;
		}

		public string GetHyType(string HyType)
		{
			string str="";
			switch(HyType)
			{
				case "1":
					str="个人";
					break;
				case "2":
					str="中介";
					break;
			}
			return str;
		}

		public  string Getlink(string Address,string InfoID)
		{
			Address=Tool.GetStringFormat(Address,17);
			// The address is shortened through Tool.GetStringFormat with 17 and then HTML-encoded;
			// InfoID goes into the ShowHouse.aspx link as passed in.
			return "<a  href=ShowHouse.aspx?InfoID="+InfoID+" target=_blank>"+HttpUtility.HtmlEncode(Address)+"</a>";
		}

		#region 读取分页DataList数据
		private void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
		{
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			BindData();
		}
		#endregion
	}
}
