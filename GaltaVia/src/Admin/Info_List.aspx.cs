/*
 * Lists BuyInfo rows with HyType 1 page by page, optionally narrowed by UserID and keys
 * query-string values. It lets the admin publish, pause or delete the rows ticked on the current
 * page. The keys value reaches the database as a parameter bound to a ? placeholder, while UserID
 * is quoted into the SQL text. Each batch action issues one statement per ticked row and then
 * rebinds the grid.
 */
namespace GaltaVia.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;

	/// <summary>
	/// Admin_Info_List 的摘要说明。
	/// </summary>
	public class Admin_Info_List : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.TextBox TitleSeach;
		protected System.Web.UI.WebControls.Button Button1;
		
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.Button Stop;
		protected System.Web.UI.WebControls.Button Del;
		protected System.Web.UI.WebControls.Button ButtonShow;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
				BindData();
		}
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitPage();
            InitializeComponent();
            base.OnInit(e);
        }

		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			Button1.Click += new System.EventHandler(this.Button1_Click);
			ButtonShow.Click+=new EventHandler(ButtonShow_Click);
			Stop.Click+=new EventHandler(Stop_Click);
			Del.Click+=new EventHandler(Del_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		public void InitPage()
		{
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(AspNetPager1_PageChanged);
		}
		public void BindData()
		{
			string sql="SELECT count(InfoID) FROM BuyInfo where HyType=1";
			if(Request.QueryString["UserID"]!=null)
				sql=sql+" and  UserID = '"+Request.QueryString["UserID"].Replace("'","''")+"' ";
			// With no keys value the array is empty and no ? is appended, so the placeholder count
			// always matches the number of values passed.
			object[] keys=Request.QueryString["keys"]==null ? new object[0] : new object[]{Request.QueryString["keys"]};
			if(keys.Length>0)
				sql=sql+" and  Address like ? ";
			// The same keys array feeds both the count and the page query, whose filters are built
			// identically, so the pager's total matches the bound rows.
			AspNetPager1.RecordCount = obj.RecordCount(sql,keys);
			string sqlstr="SELECT * FROM BuyInfo  where HyType=1 ";

			if(Request.QueryString["UserID"]!=null)
				sqlstr=sqlstr+" and  UserID = '"+Request.QueryString["UserID"].Replace("'","''")+"' ";
			if(keys.Length>0)
				sqlstr=sqlstr+" and  Address like ? ";
			sqlstr=sqlstr+" order by AddTime desc";

			DataGrid1.DataSource = obj.GetPageDataSet(sqlstr,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a",keys);
			DataGrid1.DataBind();
		}
		protected void myDataGrid_OnItemDataBound(object sender,DataGridItemEventArgs e)
		{
                if (e.Item.FindControl("LinkButton2") != null)
                    ((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick", "return confirm('是否要删除该纪录吗?');");
			
		}
		private void AspNetPager1_PageChanged(Object src,WebControlForLcy.PageChangedEventArgs e)
		{
			// The new index must be set before BindData, which reads it to choose the page.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			BindData();
		}
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Example: "north" becomes "%north%", matching any Address containing north; UrlEncode
			// keeps the % signs intact through the redirect.
			string likePattern="%"+TitleSeach.Text.Trim()+"%";
			Response.Redirect("Admin_Info_List.aspx?keys="+Server.UrlEncode(likePattern));
		}
		/// <summary>
		/// Maps codes "1" to "4" to their labels; any other code, null included, returns an empty
		/// string.
		/// </summary>
		public string GetInfoType(string InfoType)
		{
			string type="";
			switch(InfoType)
			{
				case "1":
					type="出租房屋";
					break;
				case "2":
					type="出售房屋";
					break;
				case "3":
					type="求租房屋";
					break;
				case "4":
					type="求购房屋";
					break;
			
			}
			return type;
		}
		/// <summary>
		/// Returns HTML: the green label only for "1", the red paused label for any other value.
		/// </summary>
		public string GetIsShow(string IsShow)
		{
			string type="";
			if(IsShow=="1")
				type="<font color =green>发布</font>";
			else
				type="<font color =red>暂停</font>";
			return type;
		}

		private void Del_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
                CheckBox CB = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                // Each row's InfoID is read from the control named LabelNewsID.
                Label labelInfoID = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
				string infoID = labelInfoID.Text;
				if(CB.Checked)
				{
					// The ID text is parsed only for ticked rows, so unticked rows are never
					// converted.
					string SqlStr="Delete from BuyInfo where InfoID="+Convert.ToInt32(infoID)+"";
					obj.SqlFunction(SqlStr);
				}
			}

			BindData();	
		}

		private void Stop_Click(object sender, System.EventArgs e)
		{
			// 批量暂停
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
                CheckBox CB = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label labelInfoID = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
				string infoID = labelInfoID.Text;
				if(CB.Checked)
				{
					// IsShow 0 pauses the row, shown by GetIsShow as the red label.
					string SqlStr="UPDATE BuyInfo SET IsShow=0  where InfoID="+Convert.ToInt32(infoID)+"";
					obj.SqlFunction(SqlStr);
				}
			}

			BindData();			
		}

		private void ButtonShow_Click(object sender, System.EventArgs e)
		{
			//批量发布
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
                CheckBox CB = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label labelInfoID = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
				string infoID = labelInfoID.Text;
				if(CB.Checked)
				{
					// IsShow 1 publishes the row again, shown with the green label.
					string SqlStr="UPDATE BuyInfo SET IsShow=1  where InfoID="+Convert.ToInt32(infoID)+"";
					obj.SqlFunction(SqlStr);
				}
			}
			BindData();		
		
		}
	}
}
