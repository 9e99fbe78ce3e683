/*
 * Manages notices in the GongGao table, keyed by a text GID, with a grid ordered newest AddTime
 * first and a title and content form. Edit stores the row's key in ViewState as comID and fills
 * the form. OK then updates that row, or inserts a new one with a generated GID when comID was
 * never set. Both save and delete end in a redirect to the same URL, so the next request loads as
 * a first visit with an empty form and a fresh grid.
 */
namespace fc.Admin{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using AspWebControl;
	using WebControlForLcy;
	using GaltaVia;
	using System.Data.OleDb;

	/// <summary>
	/// AddGongGao 的摘要说明。
	/// </summary>
	public class AddGongGao : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.TextBox Content;
		public string BigClass="";
		public int InfoID=0;
		protected DataBase obj=new DataBase();

	
		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                BindData();
				this.ViewState["url"]=Request.UrlReferrer;
			}
		}


		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Wires the grid's row command handler during init, so it is attached before postback
			// events are raised.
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

		

		public void BindData()
		{
			string sql;
			DataSet ds;
			sql="SELECT * FROM GongGao  order by AddTime desc" ;
			ds=obj.GetDataSet(sql,"a");
			DataGrid1.DataSource=ds;		
			DataGrid1.DataBind();		  
		}

		public void Bind()
		{
			// The key is quoted because GID is compared as text, matching the string keys made on
			// insert.
			OleDbDataReader rs=obj.GetDataReader("select * from GongGao where GID='"+this.ViewState["comID"].ToString()+"'");
			if(rs.Read())
			{
                Title.Text = rs["Title"].ToString();
                Content.Text = rs["Content"].ToString();
			}
			rs.Close();
		
		}


		public void InitPage()
		{
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
		}


		protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.FindControl("Delete") != null)
			{
				((LinkButton)e.Item.FindControl("Delete")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");
			}
		}
		

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string sql="";
            if (this.ViewState["comID"] != null)
			{
				// Saving an edit also resets AddTime to now, which moves the notice to the top of
				// the grid.
				sql= "UPDATE GongGao SET Title='"+Title.Text.Replace("'","''")+"',Content='"+Content.Text.Replace("'","''")+"',AddTime='"+DateTime.Now+"' WHERE GID='"+this.ViewState["comID"].ToString()+"'";
			}
			else
			{
				// The key is two random digits from 10 to 98 followed by a 14-digit timestamp, so
				// it is always 16 characters; two inserts in the same second differ only by the
				// random prefix.
				Random rd=new Random();
				string gid=rd.Next(10,99).ToString()+DateTime.Now.ToString("yyyyMMddHHmmss");
                sql = "INSERT INTO GongGao (GID,Title,Content,AddTime) VALUES ('" + gid + "','" + Title.Text.Replace("'", "''") + "','" + Content.Text.Replace("'", "''") + "','" + DateTime.Now + "')";
			}
            obj.SqlFunction(sql);
            Response.Redirect(Request.RawUrl);
		}		
		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			switch(e.CommandName)
			{
				case "Delete":
					obj.SqlFunction("delete from GongGao where GID='"+DataGrid1.DataKeys[e.Item.ItemIndex]+"'");
                    Response.Redirect(Request.RawUrl);
					break;
				case "Edit":
					this.ViewState["comID"]=DataGrid1.DataKeys[e.Item.ItemIndex];
					Bind();
					break;
			}
		}
	}
}
