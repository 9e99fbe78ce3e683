/*
 * Lists news rows page by page, optionally filtered by a ClassID or Keys query-string value. It
 * applies batch actions to the rows ticked on the current page: move to the class picked in the
 * drop-down, publish, unpublish or delete. Searching redirects back here with a LIKE pattern in
 * the query string, so the filter lives in the URL and survives paging. Each batch action runs one
 * SQL statement per ticked row and then rebinds the grid.
 */
namespace GaltaVia.Admin
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;

	/// <summary>
	/// UserTopic 的摘要说明。
	/// </summary>
	public class UserTopic : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.TextBox TitleSeach;
		protected System.Web.UI.WebControls.Button Button1;
		
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button4;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				BindData();
				BindDL();
			}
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
			OkButton.Click+=new EventHandler(OkButton_Click);
			Button3.Click+=new EventHandler(Button3_Click);
			Button2.Click+=new EventHandler(Button2_Click);
			Button4.Click+=new EventHandler(Button4_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		public void InitPage()
		{
			// The handler is attached during OnInit so it is in place when the pager raises
			// PageChanged on postback.
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(AspNetPager1_PageChanged);
		}
		public void BindData()
		{
			// The count query applies the same filters as the page query below, so the pager's
			// record count matches the rows it pages through.
			string sql="SELECT count(NewsID) FROM News";
			if(Request.QueryString["ClassID"]!=null)
				sql=sql+" where Classid="+Convert.ToInt32(Request.QueryString["ClassID"])+"";
			// QueryString lookups ignore case, so the "keys" parameter written by Button1_Click is
			// found here, already holding its % wildcards.
			if(Request.QueryString["Keys"]!=null)
				sql=sql+" where  Title like '"+Request.QueryString["Keys"].Replace("'","''")+"' ";
			AspNetPager1.RecordCount = obj.RecordCount(sql);
			string sqlstr="SELECT * FROM News  ";
			if(Request.QueryString["ClassID"]!=null)
				sqlstr=sqlstr+" where Classid="+Convert.ToInt32(Request.QueryString["ClassID"])+"";
			if(Request.QueryString["Keys"]!=null)
				sqlstr=sqlstr+" where  Title like '"+Request.QueryString["Keys"].Replace("'","''")+"' ";
			sqlstr=sqlstr+" order by AddTime desc";

			// The pager's page size and current index choose which slice of the sorted rows is
			// bound.
			DataGrid1.DataSource = obj.GetPageDataSet(sqlstr,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");
			DataGrid1.DataBind();
		}
		protected void myDataGrid_OnItemDataBound(object sender,DataGridItemEventArgs e)
		{
                if (e.Item.FindControl("LinkButton2") != null)
                    ((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick", "return confirm('是否要删除该纪录吗?');");
			
		}
		public void BindDL()
		{
			DataSet ds=obj.GetDataSet("select * from NewsClass order by Sort","a");
			DropDownList1.DataTextField="ClassName";
			DropDownList1.DataValueField="ClassID";
			DropDownList1.DataSource=ds;
			DropDownList1.DataBind();
			// The placeholder is inserted after DataBind so it stays first; its empty value
			// carries no class ID.
			DropDownList1.Items.Insert(0,new ListItem("--选择文章分类--",""));
		}
		/// <summary>
		/// Returns HTML: the green label only for "1", the red label for any other value.
		/// </summary>
		public string GetIsShow(string IsShow)
		{
			string type="";
			if(IsShow=="1")
				type="<font color =green>发布</font>";
			else
				type="<font color =red>待审</font>";
			return type;
		}
		/// <summary>
		/// Runs one query per call and returns an empty string when no class has that ID; int.Parse
		/// throws on non-numeric input.
		/// </summary>
		public string GetClassName(string ClassID)
		{
			string ClassName="";
			OleDbDataReader dr= obj.GetDataReader("select * from NewsClass where ClassID="+int.Parse(ClassID)+"");
			if(dr.Read())
			{
				ClassName=dr["ClassName"].ToString();
			}
			dr.Close();
			return ClassName;
		}

		private void AspNetPager1_PageChanged(Object src,WebControlForLcy.PageChangedEventArgs e)
		{
			// The new index must be set before BindData, which reads CurrentPageIndex to pick the
			// page.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			BindData();
		}

		/// <summary>
		/// 文章查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Example: typing "abc" gives "%abc%", which UrlEncode sends as "%25abc%25" and the
			// query string decodes back, so Title like '%abc%' matches any title containing abc.
			string likePattern="%"+TitleSeach.Text.Trim()+"%";
			Response.Redirect("Admin_new_list.aspx?keys="+Server.UrlEncode(likePattern)+"");
		}

		/// <summary>
		/// 转移操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string SqlStr;
			// Convert.ToInt32 needs a numeric value here; the placeholder's empty value would
			// throw FormatException.
			int ClassID=Convert.ToInt32(DropDownList1.SelectedItem.Value);
			// Only the rows bound on the current page are visited.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
                CheckBox CB = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label NewsId = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
				// The ID label is parsed for every row, ticked or not, so each row's label must
				// hold a number.
				int NewsID = Convert.ToInt32(NewsId.Text);
				if(CB.Checked)
				{

					 SqlStr="update News set ClassID="+ClassID+"  where NewsID="+NewsID+"";
					 obj.SqlFunction(SqlStr);
				}
			}

			BindData();
						
		
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			string SqlStr;
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
                CheckBox CB = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label NewsId = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
				int NewsID = Convert.ToInt32(NewsId.Text);
				if(CB.Checked)
				{
					// Setting IsShow to 1 publishes the row, which GetIsShow then shows with the
					// green label.
					SqlStr="update News set IsShow=1  where NewsID="+NewsID+"";
					obj.SqlFunction(SqlStr);
				}
			}

			BindData();						
		
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			string SqlStr;
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
                CheckBox CB = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label NewsId = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
				int NewsID = Convert.ToInt32(NewsId.Text);
				if(CB.Checked)
				{
			
					
					// IsShow 0 returns the row to the red pending label.
					SqlStr="update News set IsShow=0  where NewsID="+NewsID+"";
					obj.SqlFunction(SqlStr);
				}
			}

			BindData();								
		
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			string SqlStr;
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
                CheckBox CB = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label NewsId = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
				int NewsID = Convert.ToInt32(NewsId.Text);
				if(CB.Checked)
				{
					// Each ticked row is deleted by its own statement; the rebind afterwards keeps
					// the query-string filters.
					SqlStr="delete from  News where NewsID="+NewsID+"";
					obj.SqlFunction(SqlStr);
				}
			}

			BindData();									
		
		}
	}
}
