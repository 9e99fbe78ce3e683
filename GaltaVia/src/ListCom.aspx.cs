/*
 * Pages through UserMain members with HyType 3 and IsVip 1, ordered by logintime and then id, both
 * descending. The first-load count and BindData share that filter, so the pager's total fits the
 * listed rows. PageChanged stores the new index before rebinding. GetJingYing and Getlink pass
 * text through GetStringFormat with 45 and 11.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebControlForLcy;

namespace GaltaVia
{
	/// <summary>
	/// ListCom 的摘要说明。
	/// </summary>
	public class ListCom : System.Web.UI.Page
	{
		protected DataBase obj =new DataBase();
		
		protected System.Web.UI.WebControls.DataList DataList1;
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Declared after InitializeComponent, but field order does not matter: the page assigns
		/// the control before OnInit runs.
		/// </summary>
		protected WebControlForLcy.AspNetPager AspNetPager1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// The count runs only on first load, and postbacks keep the earlier total.
				AspNetPager1.RecordCount= obj.RecordCount("SELECT count(id) FROM UserMain where HyType=3 and IsVip=1 ");
				BindData();
			}
		}
		public void BindData()
		{
			string Sql="SELECT  * FROM UserMain where HyType=3 and IsVip=1 order by logintime desc,id desc";
			DataList1.DataSource =obj.GetPageDataSet(Sql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");
			DataList1.DataBind();
		}
		private void AspNetPager1_PageChanged(object src ,WebControlForLcy.PageChangedEventArgs e)
		{
			// BindData takes the page from CurrentPageIndex, so the index is set first.
			this.AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			this.BindData();
		}
		public string GetJingYing(string JingYing)
		{
			JingYing=Tool.GetStringFormat(JingYing,45);          
			return JingYing;
		}
		public string Getlink(string ZjName)
		{
			ZjName=Tool.GetStringFormat(ZjName,11);      
			return ZjName;
		}
	}
}
