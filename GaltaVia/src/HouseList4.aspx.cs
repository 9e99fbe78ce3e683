/*
 * Shows the visible BuyInfo records with InfoType 4, newest AddTime first, one page at a time. On
 * first load, Page_Load gives the pager a total from a matching count and binds the current page
 * through BindData. The PageChanged handler records the new index and rebinds. GetHyType and
 * GetInfoType give labels for numeric codes, and Getlink builds a detail link; this class does not
 * call them.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GaltaVia
{
	/// <summary>
	/// ListHouse4 的摘要说明。
	/// </summary>
	public class ListHouse4 : System.Web.UI.Page
	{
		protected DataBase obj =new DataBase();
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.DataList DataList1;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// The count filter equals BindData's filter, keeping page totals in line with
				// listed rows; it runs on first load only.
				AspNetPager1.RecordCount= obj.RecordCount("SELECT count(InfoID) FROM BuyInfo where IsShow=1 and InfoType=4");
				BindData();
			}
		}
		public void InitPage()
		{
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
		}
		public void BindData()
		{
			string Sql="SELECT  * FROM BuyInfo  where IsShow=1 and InfoType=4 order by AddTime desc";
			// The rows requested depend on the pager's current PageSize and CurrentPageIndex.
			DataList1.DataSource = obj.GetPageDataSet(Sql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");
			DataList1.DataBind();
		}
		public string GetHyType(string HyType)
		{
			string result="";			
			// Only "1" and "2" have labels; other input, including null, gives "".
			switch(HyType)
			{
				case "1":
					result="个人"; 
					break;
				case "2":
					result="中介";
					break;
			}
			return result;
		}
		public string GetInfoType(string InfoType)
		{
			string result="";			
			// Codes 1 to 4 map to labels; every other value returns an empty string.
			switch(InfoType)
			{
				case "1":
					result="出租"; 
					break;
				case "2":
					result="出售";
					break;
				case "3":
					result="求租";
					break;
				case "4":
					result="求购";                                    
					break;
			}
			return result;
		}
		public string Getlink(string Address,string InfoID)
		{
			// After GetStringFormat with 17 the address is HTML-encoded; an InfoID of 3 makes the
			// target House_3.aspx in a new window.
			Address=Tool.GetStringFormat(Address,17);
			return "<a  href=House_"+InfoID+".aspx target=_blank>"+HttpUtility.HtmlEncode(Address)+"</a>";
		}
		private void AspNetPager1_PageChanged(object src ,WebControlForLcy.PageChangedEventArgs e)
		{
			// BindData reads CurrentPageIndex, so it is assigned first.
			this.AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			this.BindData();
		}
	}
}
