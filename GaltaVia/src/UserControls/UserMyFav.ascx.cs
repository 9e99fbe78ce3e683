/*
 * Shows the session user's favourites as a paged list joined with their BuyInfo rows, and lets the
 * user delete the checked ones. OnInit wires the pager's PageChanged event before the designer
 * wiring runs. On the first load, the pager gets the favourite count and BindData fetches one page
 * using the pager's PageSize and CurrentPageIndex. Deleting and paging both end by calling
 * BindData, so the list is refetched with the pager's current state.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForLcy;
    /// <summary>
	///		UserMyFav 的摘要说明
	/// </summary>
	public class UserMyFav : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.HtmlControls.HtmlInputButton DelButton;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected DataBase obj=new DataBase();
		public string UserId;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			UserId=Convert.ToString((Session["UserId"]));
			if (!IsPostBack)
			{
				if (!IsPostBack) 
				{			 
					AspNetPager1.RecordCount   =obj.RecordCount("SELECT count(InfoID) FROM Fav where UserId='"+SqlText(UserId)+"' ");
				}
				this.BindData();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			this.InitPage();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DelButton.ServerClick += new System.EventHandler(this.DelButton_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private static string SqlText(string s)
		{
			return s==null ? "" : s.Replace("'","''");
		}
		public void InitPage()
		{
			// Wired from OnInit, ahead of the designer-generated handlers.
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);

		}
		public void BindData()
		{
			// Newest favourites come first, ordered by the time each was added.
			string sql="select t1.ItemID,t1.AddTime,t2.* FROM Fav t1 inner join BuyInfo t2 on t1.InfoId=t2.InfoId where t1.UserId='"+SqlText(UserId)+"' order by t1.AddTime desc ";
			DataList1.DataSource=obj.GetPageDataSet(sql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");

			DataList1.DataBind();
		}

		private void DelButton_ServerClick(object sender, System.EventArgs e)
		{
			// Each row's template is expected to hold CheckBox1 and LabelItemID, whose text is the
			// Fav ItemID; Convert.ToInt32 throws if that text is not a number.
			for (int i=0; i< DataList1.Items.Count;i++) 
			{ 
				CheckBox cb = (CheckBox)DataList1.Items[i].FindControl("CheckBox1"); 
				Label LabelItemID = (Label) DataList1.Items[i].FindControl("LabelItemID");
				string sItemID = LabelItemID.Text; 
				if (cb.Checked==true) 
				{  
					string sql="Delete from Fav where ItemID="+Convert.ToInt32(sItemID)+"";
					obj.SqlFunction(sql);
				} 
			} 
			// The count is refreshed after deleting so the pager matches the remaining favourites
			// before the page is rebound.
			AspNetPager1.RecordCount=obj.RecordCount("SELECT count(InfoID) FROM Fav where UserId=?",UserId);
			this.BindData();
		}
		private void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
		{
			// The new index must be stored before BindData, which reads CurrentPageIndex to choose
			// the page.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			this.BindData();
		}
	}
}
