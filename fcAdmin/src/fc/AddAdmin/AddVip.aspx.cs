/*
 * Manages rows of the Admin table whose level is not -1. The grid lists them, Edit loads a row's
 * name and stored Pwd into the form, and the OK button saves the form. The password is trimmed and
 * run through Tool.MD5 before any write. An update is made when Edit set comID; otherwise a new
 * name is inserted only if AdminExists finds no row with that name, and a duplicate gets a
 * Tool.java_page message instead. There is no redirect, so OK clears comID and the form itself and
 * rebinds the grid.
 */
namespace fc.AddAdmin{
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
	/// AddVip 的摘要说明。
	/// </summary>
    public class AddVip : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.LinkButton okButton;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.HtmlControls.HtmlInputText Admin;
        protected System.Web.UI.HtmlControls.HtmlInputText Pwd;
        protected System.Web.UI.HtmlControls.HtmlInputText ComPwd;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
       

       
        protected DataBase obj=new DataBase();

      
        private void Page_Load(object sender, System.EventArgs e)
        {
            if(!IsPostBack)
               BindData();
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
            
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

		
			
		public void Bind()
		{
			OleDbDataReader rs=obj.GetDataReader("select * from Admin where AdminID="+int.Parse(this.ViewState["comID"].ToString())+"");
			if(rs.Read())
			{
				this.Admin.Value=rs["Admin"].ToString();
				this.Pwd.Value=rs["Pwd"].ToString();
			}
			rs.Close();		
		
		}


		public void BindData()
		{ 
		
			string sql;
			DataSet ds;

			// Rows with level -1 never appear here, so they cannot be edited or deleted from this
			// page.
			sql="SELECT * FROM Admin where level<>-1";
			

			ds=obj.GetDataSet(sql,"a");
		
			DataGrid1.DataSource=ds;
		
			DataGrid1.DataBind();		  
		
		}


		private void okButton_Click(object sender, System.EventArgs e)
		{
		
			
			string sql="";
            string _Pwd = Tool.MD5(this.Pwd.Value.Trim());
			// A null comID reads as an empty string through Convert.ToString, so this test is
			// false only when no Edit came before the click.
			if(this.ViewState["comID"]!=null || Convert.ToString(this.ViewState["comID"])!="")
			{	
                sql = "UPDATE Admin SET Admin='" + this.Admin.Value.Trim().Replace("'", "''") + "',Pwd='" + _Pwd + "' WHERE AdminID=" + int.Parse(this.ViewState["comID"].ToString()) + "";
				obj.SqlFunction(sql);
			}
			else
			{
				if(!AdminExists(this.Admin.Value.Trim()))
				{
                    sql = "INSERT INTO Admin (Admin,Pwd) VALUES ('" + this.Admin.Value.Trim().Replace("'", "''") + "','" + _Pwd + "')";
					obj.SqlFunction(sql);
				}
				else
					Response.Write(Tool.java_page("该用户名已经存在了"));
			}
			// Resetting comID after either branch means the next OK without a fresh Edit inserts a
			// row rather than updating the same row again.
			this.ViewState["comID"]=null;
			BindData();
			this.Admin.Value="";
			this.Pwd.Value="";
		}

		public bool AdminExists(string Admin)
		{
			// A null name is checked as an empty string, and quotes are doubled just as in the
			// statements that write names.
			return obj.IsExist("select Admin from admin where admin='"+(Admin==null?"":Admin.Replace("'","''"))+"'");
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
			switch(e.CommandName)
			{
				case "Delete":
					// The direct (int) cast needs the key to arrive as a boxed int; any other
					// numeric type throws InvalidCastException.
					obj.SqlFunction("delete from Admin where AdminID="+(int)DataGrid1.DataKeys[e.Item.ItemIndex]+"");
					
					BindData();
					break;
				case "Edit":
					this.ViewState["comID"]=DataGrid1.DataKeys[e.Item.ItemIndex];
					Bind();
					break;
			}
		}
        
    }
}
