/*
 * Lists, adds, edits and deletes GongGao records on one admin page, newest AddTime first. Edit
 * stores the row's GID in ViewState["comID"] and fills the Title and Content boxes. OK then
 * updates that GID, or inserts a new row with a generated GID. Both save and delete redirect to
 * the same URL, so the grid reloads fresh and the form returns to insert mode.
 */
namespace GaltaVia.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;

	/// <summary>
	/// AddGongGao 的摘要说明。
	/// </summary>
	public class AddGongGao : System.Web.UI.Page
	{
		public string BigClass="";
		public int InfoID=0;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.TextBox Content;
		protected DataBase obj=new DataBase();

	
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// The grid's ItemCommand handler is attached here rather than in InitializeComponent.
			// This still happens before Load, so grid commands are routed on postback.
			InitPage();		
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				BindData();
				ViewState["url"]=Request.UrlReferrer;
			}
		}
		public void BindData()
		{
			DataGrid1.DataSource=obj.GetDataSet("SELECT * FROM GongGao  order by AddTime desc","a");
			DataGrid1.DataBind();
		}
		public void Bind()
		{
			// GID is a text key, so it is quoted in the WHERE clause, unlike the numeric IDs used
			// by the other admin pages.
			OleDbDataReader dr=obj.GetDataReader("select * from GongGao where GID='"+ViewState["comID"].ToString()+"'");
			if(dr.Read())
			{
				Title.Text=dr["Title"].ToString();
				Content.Text=dr["Content"].ToString();
			}
			dr.Close();
		}
		public void InitPage()
		{
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
		}
		protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e) 
		{
			// Asks for confirmation on the Delete link. When the user cancels, confirm returns
			// false and the postback never happens.
			if(e.Item.FindControl("Delete")!=null)
			{ ((LinkButton)e.Item.FindControl("Delete")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");}
		}


		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string strSql="";
			if(ViewState["comID"]!=null||System.Convert.ToString(ViewState["comID"])!="")
			{
				// Both text fields have their quotes doubled. The edit also resets AddTime to now,
				// which moves the record to the top of the grid's newest-first order.
				strSql="UPDATE GongGao SET Title='"+Title.Text.Replace("'","''")+"'"
					+",Content='"+Content.Text.Replace("'","''")+"'"
					+",AddTime='"+DateTime.Now+"'"
					+" WHERE GID='"+ViewState["comID"].ToString()+"'";
			}
			else
			{
				Random random=new Random();
				// Random.Next(10,99) returns 10 to 98, so the ID is two random digits followed by
				// a 14-digit timestamp, 16 characters in all.
				string Id=random.Next(10,99).ToString()+DateTime.Now.ToString("yyyyMMddHHmmss");
				strSql="INSERT INTO GongGao (GID,Title,Content,AddTime) VALUES ('"+Id+"','"+Title.Text.Replace("'","''")+"','"+Content.Text.Replace("'","''")+"','"+DateTime.Now+"')";
			}	
			obj.SqlFunction(strSql);
			Response.Redirect(Request.RawUrl);
		}

		private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			switch(e.CommandName)
			{
				case "Delete":
					obj.SqlFunction("delete from GongGao where GID='"+DataGrid1.DataKeys[e.Item.ItemIndex]+"'");
					Response.Redirect(Request.RawUrl);
					break;
				case   "Edit": 
					ViewState["comID"]=DataGrid1.DataKeys[e.Item.ItemIndex];  
					Bind();
					break;
			}	
		}



	}
}
