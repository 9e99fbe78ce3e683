/*
 * Maintains the Shi table through a grid sorted by Sort and one form. Edit stores the row's ID in
 * ViewState and fills the ShiName and Sort inputs. The confirm button updates that row, or inserts
 * a new one when no ID is stored. Delete removes a row and rebinds. After saving, the page
 * redirects to its own URL, so the grid reloads and the stored ID is gone.
 */
namespace GaltaVia.Admin
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;

	/// <summary>
	/// Admin_Shi 的摘要说明。
	/// </summary>
	public class Admin_Shi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Button ConfirmButton;
		
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText ShiName;
		protected System.Web.UI.HtmlControls.HtmlInputText Sort;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
				BindData();
		}
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ConfirmButton.Click += new System.EventHandler(this.ConfirmButton_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		public void Bind()
		{
			// The ID comes from the Edit command; the inputs keep their values if no row matches.
			OleDbDataReader dr=obj.GetDataReader("select * from Shi where ShiID="+int.Parse(ViewState["comID"].ToString())+"");
			if(dr.Read())
			{
				ShiName.Value=dr["ShiName"].ToString();
				Sort.Value=dr["Sort"].ToString();
			}
			dr.Close();
		}
		public void BindData()
		{
			// Rows are listed by ascending Sort, so smaller numbers appear first.
			DataGrid1.DataSource = obj.GetDataSet("SELECT * FROM Shi  order by Sort","a");
			DataGrid1.DataBind();
		}
		protected void myDataGrid_OnItemDataBound(object sender,DataGridItemEventArgs e)
		{
			
			if (e.Item.FindControl("LinkButton2") != null) 
				((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");
			
		}
		private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			// The key is read from DataKeys at the clicked item's index before the command name is
			// examined.
			int key = Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);
			switch(e.CommandName)
			{
				case "Delete":
					obj.SqlFunction("delete from Shi where ShiID="+key+"");
					BindData();
					break;
				case "Edit"://编辑
					ViewState["comID"] = key;
					Bind();
					break;
			
			}
		}
		private void ConfirmButton_Click(object sender, System.EventArgs e)
		{
			string SqlStr="";
			// Doubling single quotes keeps the name inside its quoted SQL literal.
			string shiName=ShiName.Value.Replace("'","''");
			// A null ID converts to an empty string, so only an ID stored by Edit selects UPDATE.
			// In both branches Convert.ToInt32 parses Sort, so non-numeric or empty text throws
			// FormatException before any SQL is sent.
			if(ViewState["comID"]!=null || Convert.ToString(ViewState["comID"])!="")
				SqlStr="UPDATE Shi SET ShiName='"+shiName+"',Sort="+Convert.ToInt32(Sort.Value)+"  WHERE ShiID="+int.Parse(ViewState["comID"].ToString())+"";
			else
				SqlStr="INSERT INTO Shi (ShiName,Sort) VALUES ('"+shiName+"',"+Convert.ToInt32(Sort.Value)+")"; 
			obj.SqlFunction(SqlStr);
            // The redirect reloads the page as a GET, rebinding the grid and clearing the stored
            // ID.
            Response.Redirect(Request.RawUrl);
		}
	}
}
