/*
 * Maintains the fangType table of names and sort numbers. The grid lists rows by Sort. Delete
 * removes a row and rebinds; Edit records the row's fangTypeID in ViewState as comID and fills the
 * two boxes. Confirm builds an UPDATE when comID is set and an INSERT otherwise, then redirects to
 * its own URL, so the next view is a first load with no comID.
 */
namespace fc.Admin{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForLcy;
	using GaltaVia;
	using System.Data.OleDb;

	/// <summary>
	/// Admin_fangType 的摘要说明。
	/// </summary>
	public class Admin_fangType : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Button ConfirmButton;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText fangTypeName;
		protected System.Web.UI.HtmlControls.HtmlInputText Sort;

	
		
		protected DataBase obj=new DataBase();


		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                BindData();
            }
		}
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
			this.ConfirmButton.Click += new System.EventHandler(this.ConfirmButton_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		

		public void Bind()
		{
			// If no row has this ID, the reader yields nothing and the boxes keep their previous
			// text.
			OleDbDataReader rs=obj.GetDataReader("select * from fangType where fangTypeID="+int.Parse(this.ViewState["comID"].ToString())+"");
			if(rs.Read())
			{
				fangTypeName.Value=rs["fangTypeName"].ToString();
				Sort.Value=rs["Sort"].ToString();					
			}
			rs.Close();		
		
		}


		public void BindData()
		{
			string sql;
			DataSet ds;
			sql="SELECT * FROM fangType  order by Sort";
			ds=obj.GetDataSet(sql,"a");
			DataGrid1.DataSource=ds;		
			DataGrid1.DataBind();		  
		}

		protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.FindControl("LinkButton2") != null)
			{
				((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");
			}
		}
		

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int ID=Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);
			switch(e.CommandName)
			{
				// Delete rebinds right away without redirecting, so a comID from an earlier Edit
				// stays in ViewState.
				case "Delete":
					obj.SqlFunction("delete from fangType where fangTypeID="+ID+"");					
					BindData();
					break;
				case "Edit":
					this.ViewState["comID"]=ID;
					Bind();
					break;
			}
		}
		
		private void ConfirmButton_Click(object sender, System.EventArgs e)
		{
			string sql="";
			
			// Convert.ToString maps a missing comID to an empty string, so only a page with no
			// prior Edit takes the insert branch.
			if(this.ViewState["comID"]!=null || Convert.ToString(this.ViewState["comID"])!="")
			{
				// Quotes in the name are doubled so the value stays inside its SQL string literal;
				// for A'B the statement contains 'A''B'.
				sql= "UPDATE fangType SET fangTypeName='"+this.fangTypeName.Value.Replace("'","''")+"',Sort="+Convert.ToInt32(this.Sort.Value)+"  WHERE fangTypeID="+int.Parse(this.ViewState["comID"].ToString())+"";
			}
			else 
			{
				sql="INSERT INTO fangType (fangTypeName,Sort) VALUES ('"+this.fangTypeName.Value.Replace("'","''")+"',"+Convert.ToInt32(this.Sort.Value)+")";
			}
			obj.SqlFunction(sql);
			Response.Redirect(Request.RawUrl);


		}	

	
	}
}
