/*
 * Lists the link table newest first in a grid and uses one form both to add a link and to edit the
 * row picked in the grid. Edit stores the row's ID in ViewState and fills Title and Content from
 * that row. The confirm button then writes an UPDATE when that ID is set, or an INSERT when it is
 * not. It then redirects to the same URL, so the page reloads as a fresh GET with the grid rebound
 * and no ID carried over. Delete removes the row and rebinds at once.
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
	/// Admin_Link 的摘要说明。
	/// </summary>
	public class Admin_Link : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Button ConfirmButton;
		
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.HtmlControls.HtmlInputText Content;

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
			ConfirmButton.Click += new System.EventHandler(this.ConfirmButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		public void InitPage()
		{
			ConfirmButton.Click +=new EventHandler(ConfirmButton_Click);
			DataGrid1.ItemCommand+=new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
		}
		public void Bind()
		{
			// Reads the ID stored by the Edit command; Title and Content stay unchanged when no
			// row matches.
			OleDbDataReader dr=obj.GetDataReader("select * from link where linkID="+int.Parse(ViewState["comID"].ToString())+"");
			if(dr.Read())
			{
				Title.Value=dr["Title"].ToString();
				Content.Value=dr["Content"].ToString();
			}
			dr.Close();
		}
		public void BindData()
		{
			DataGrid1.DataSource = obj.GetDataSet("SELECT * FROM LINK  order by AddTime desc","a");
			DataGrid1.DataBind();
		}
		protected void myDataGrid_OnItemDataBound(object sender,DataGridItemEventArgs e)
		{
                // Returning false from confirm cancels the postback, so a declined delete never
                // reaches DataGrid1_ItemCommand.
                if (e.Item.FindControl("LinkButton2") != null)
                    ((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick", "return confirm('是否要删除该纪录吗?');");
			
		}
		private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			// The key is taken from DataKeys at the clicked item's index before the command name
			// is checked.
			int key = Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);
			switch(e.CommandName)
			{
				case "Delete":
					obj.SqlFunction("delete from link where LinkID="+key+"");
					BindData();
					break;
				case "Edit"://编辑
					ViewState["comID"] = key;
					Bind();
					break;
			
			}
		}
		/// <summary>
		/// Returns HTML for the grid: the red label only for "1", the blue label for any other
		/// value, null included.
		/// </summary>
		public string GetState(string IsShow)
		{
			string type="<font color=blue>待审</font>";
			if(IsShow=="1")
				type="<font color=red>通过</font>";
			return type;
		}
		private void ConfirmButton_Click(object sender, System.EventArgs e)
		{
			string SqlStr="";
			// Doubling single quotes keeps the typed text inside the quoted SQL literals built
			// below.
			string title=Title.Value.Replace("'","''");
			string content=Content.Value.Replace("'","''");
			// Convert.ToString turns a null entry into an empty string, so UPDATE is chosen
			// exactly when Edit has stored an ID, and INSERT otherwise.
			if(ViewState["comID"]!=null || Convert.ToString(ViewState["comID"])!="")
				SqlStr="UPDATE link SET Title='"+title+"',Content='"+content+"',IsShow=1  WHERE linkID="+int.Parse(ViewState["comID"].ToString())+"";
			else
				SqlStr="INSERT INTO link (Title,Content,AddTime,IsShow,ReadSum) VALUES ('"+title+"','"+content+"','"+DateTime.Now+"',1,1)"; 
			obj.SqlFunction(SqlStr);
            // Redirecting instead of rebinding drops the ViewState ID, so the next save starts as
            // an insert again.
            Response.Redirect(Request.RawUrl);
		}
	}
}
