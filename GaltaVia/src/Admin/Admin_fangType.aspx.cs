/*
 * Edits the fangType table in the same way as the other lookup pages. The first load binds all
 * rows ordered by Sort. An Edit command records fangTypeID in ViewState["comID"] and fills the
 * fangTypeName and Sort inputs. The confirm button writes an UPDATE for the stored ID, or an
 * INSERT otherwise. A delete runs immediately and rebinds the grid, while a save redirects to the
 * same URL, so the following request is a fresh load in insert mode.
 */
namespace GaltaVia.Admin
{
		using System;
		using System.Web;
		using System.Web.UI.WebControls;
		using System.Web.UI.HtmlControls;
		using System.Data.OleDb;
		using AspWebControl;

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
			private void Page_Load(object sender, System.EventArgs e)
			{
				if(!this.IsPostBack)
					BindData();
			}
			public void Bind()
			{
				// Depends on comID having been set by the Edit command. Only the first matching
				// row is read.
				OleDbDataReader dr=obj.GetDataReader("select * from fangType where fangTypeID="+int.Parse(ViewState["comID"].ToString())+"");
				if(dr.Read())
				{
					fangTypeName.Value=dr["fangTypeName"].ToString();
					Sort.Value=dr["Sort"].ToString();
				
				}
				dr.Close();
			}
			public void BindData()
			{
				DataGrid1.DataSource=obj.GetDataSet("SELECT * FROM fangType  order by Sort","a");
				DataGrid1.DataBind();
			}
			protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e) 
			{
				if(e.Item.FindControl("LinkButton2")!=null)
				{ ((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");}

			}
			private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
			{
				// The clicked row's position in the grid selects its fangTypeID from DataKeys;
				// Convert.ToInt32 expects a numeric key.
				int iId=System.Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);
				switch(e.CommandName)
				{
					case "Delete":
						obj.SqlFunction("delete from fangType where fangTypeID="+iId+"");
						BindData();
						break;
					case   "Edit": 
						ViewState["comID"]=iId;  
						Bind();
						break;
				}	
			}

			private void ConfirmButton_Click(object sender, System.EventArgs e)
			{
				string strSql="";
				// Because Convert.ToString(null) is empty, the update branch is chosen only when
				// an ID was stored by Edit during this page's ViewState.
				if(ViewState["comID"]!=null||System.Convert.ToString(ViewState["comID"])!="")
				{
					// Doubling apostrophes keeps the name inside its quoted literal. Sort must be
					// an integer string, or the conversion throws.
					strSql="UPDATE fangType SET fangTypeName='"+fangTypeName.Value.Replace("'","''")+"'"
						+",Sort="+System.Convert.ToInt32(Sort.Value)+"  WHERE fangTypeID="+int.Parse(ViewState["comID"].ToString())+"";
				}
				else
				{
					strSql="INSERT INTO fangType (fangTypeName,Sort) VALUES ('"+fangTypeName.Value.Replace("'","''")+"',"
						+System.Convert.ToInt32(Sort.Value)+")";
				}

				obj.SqlFunction(strSql);
				// The redirect discards ViewState, so a later save without a new Edit inserts
				// rather than updates.
				Response.Redirect(Request.RawUrl);
			}

	}
}
