/*
 * Shows a paged grid of UserMain rows, filtered by the HyType number from the query string, and
 * lets an administrator delete them. The pager's total count is set only on the first load. Each
 * page change or delete re-queries just the current page through GetPageDataSet, using the pager's
 * size and index.
 */
namespace GaltaVia.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using AspWebControl;
	using WebControlForLcy;//引用依赖的名字空间

	/// <summary>
	/// Admin_Com 的摘要说明。
	/// </summary>
	public class Admin_Com : System.Web.UI.Page
	{
		public int HyType=0;
		/// <summary>
		/// The HyType parameter shadows the field. The value "1" selects UserAdminMore.aspx; any
		/// other value, including null, selects Admin_User_more.aspx.
		/// </summary>
		public string GetUrlType(string UserId,string HyType)
		{
			string url="";
			if(HyType=="1")
				url="UserAdminMore.aspx?UserId="+UserId;
			else
				url="Admin_User_more.aspx?UserId="+UserId;
			return url;
		}
		public string GetInfoListUrl(string UserId,string HyType)
		{
			string url="";
			if(HyType=="1")
				url="Admin_Info_List.aspx?UserId="+UserId;
			else
				url="Admin_Zj_List.aspx?UserId="+UserId;
			return url;
		}

		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected DataBase obj=new DataBase();
		protected WebControlForLcy.AspNetPager AspNetPager1;

	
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without a query value, HyType stays 0. A non-numeric value makes Convert.ToInt32
			// throw.
			if(Request.QueryString["HyType"]!=null)
				HyType=Convert.ToInt32(Request.QueryString["HyType"]);
			// Response.End stops the request here when Tool.IsMyPage returns false, so no data is
			// bound.
			if(!Tool.IsMyPage())
				Response.End();
			if(!this.IsPostBack)
			{
				// RecordCount is set only on the first load; later binds reuse the count the pager
				// already holds.
				AspNetPager1.RecordCount=obj.RecordCount("SELECT count(id) FROM UserMain where HyType="+HyType+"");
				BindData();
			}
		}
		public void BindData()
		{
			string strSql="SELECT  * FROM UserMain where HyType="+HyType+"";
			DataGrid1.DataSource= obj.GetPageDataSet(strSql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a"); 
			DataGrid1.DataBind();
		}
		protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e) 
		{
			if(e.Item.FindControl("LinkButton2")!=null)
			{ ((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");}

		}



		private void AspNetPager1_PageChanged(Object src, WebControlForLcy.PageChangedEventArgs e) 
		{  
			// The new index must be set before BindData, which reads CurrentPageIndex to choose
			// the page to fetch.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;  
			BindData(); 
		}


		private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			int iId=System.Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);
			switch(e.CommandName)
			{
				case "Delete":
					obj.SqlFunction("delete from UserMain where id="+iId+"");
					BindData();
					break;
			}	
		}



	}
}
