/*
 * Lists the Quest table newest first in a paged grid and lets an admin open one row in PanShow to
 * edit it, reply to it, mark it handled or unhandled, or delete it. The chosen ItemID is kept
 * across postbacks in ViewState["comID"]. The grid's Edit command sets it, and Bind, SetOk,
 * NoButton_Click and ReButton_Click read it. Page_Load hides the panel on every request, so the
 * panel shows only when Bind finds the row during that postback.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebControlForLcy;
using GaltaVia;
namespace GaltaVia.Admin
{
	/// <summary>
	/// Quest 的摘要说明。
	/// </summary>
	public class Quest : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.LinkButton ReButton;
		protected System.Web.UI.WebControls.LinkButton OkLinkButton;
		protected System.Web.UI.WebControls.LinkButton NoButton;
		protected System.Web.UI.WebControls.Panel PanShow;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.HtmlControls.HtmlTextArea Content;
		protected System.Web.UI.HtmlControls.HtmlTextArea ReContent;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.Label Email;
		protected DataBase obj=new DataBase(); 
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面


			PanShow.Visible=false;
			Session["AdminUrl"]=Request.RawUrl;
			if(!IsPostBack)
			{
				AspNetPager1.RecordCount=obj.RecordCount("SELECT count(ItemID) FROM Quest ");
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
			this.ReButton.Click += new System.EventHandler(this.ReButton_Click);
			this.OkLinkButton.Click+=new EventHandler(OkLinkButton_Click);
			this.NoButton.Click += new System.EventHandler(this.NoButton_Click);
			this.DataGrid1.ItemCommand +=new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		public void Bind()
		{
			string sql;				
			// With no id in ViewState, Convert.ToInt32(null) gives 0, so the query asks for ItemID
			// 0.
			sql="select * from Quest where ItemID="+Convert.ToInt32(ViewState["comID"])+"";
			OleDbDataReader myReader=obj.GetDataReader(sql);

			// Only the first matching row is used. With none, the panel stays hidden as Page_Load
			// left it.
			if(myReader.Read())
			{
				Email.Text=myReader["UserId"].ToString();
				Title.Value=myReader["Title"].ToString();
				Content.Value=myReader["Content"].ToString();
				ReContent.Value=myReader["ReContent"].ToString();
				PanShow.Visible=true;
			}
			// The reader was opened with CloseConnection, so closing it also closes its
			// connection.
			myReader.Close();
		}

		//绑定数据
		public void BindData()
		{
			string commandStr;
			commandStr="SELECT * FROM Quest   order by AddTime desc";				
			// CurrentPageIndex is 1-based here. With PageSize 10 on page 3, GetPageDataSet skips
			// 20 rows and keeps the next 10 in a table named "a", which is then read back by that
			// name.
			DataGrid1.DataSource=obj.GetPageDataSet(commandStr,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a").Tables["a"].DefaultView;
			DataGrid1.DataBind();
		}
		protected void myDataGrid_OnItemDataBound(Object sender, DataGridItemEventArgs e)
		{ 
			// Items without a LinkButton2 are skipped. On the others, onClick returns the
			// browser's confirm result, and a false result stops the delete postback.
			if (e.Item.FindControl("LinkButton2")!=null) ((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick", "return confirm('是否要删除该纪录吗?');");
		}

		private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			// The data key is unboxed straight to int, so the grid's key values must be Int32 or
			// this throws.
			int   id=(int)DataGrid1.DataKeys[e.Item.ItemIndex];
			switch(e.CommandName)
			{ 
				case "Edit"://When the edit button is clicked...
					ViewState["comID"]=id;
					Bind();
					break;
					
				case "Delete":
						// The id comes from the grid's data key rather than ViewState, so a delete
						// leaves the current selection as it was.
						obj.SqlFunction("delete from Quest where ItemID="+id+"");
						BindData();
						break;
			}
		}

		public string GetTitle(string Title)
		{
			return Tool.GetStringFormat(Title,10);
		}
		public void SetOk()
		{
			// Marks the selected row handled and then clears the selection, so later button clicks
			// without a new Edit target ItemID 0.
			obj.SqlFunction("update Quest set IsRe=1 where ItemID="+Convert.ToInt32(ViewState["comID"])+"");

			PanShow.Visible=false;
			ViewState["comID"]=null;
			BindData();
		}
		private void NoButton_Click(object sender, System.EventArgs e)
		{
			// Marks the row unhandled. Unlike SetOk, it keeps ViewState["comID"], so the row stays
			// selected even though the panel hides.
			obj.SqlFunction("update Quest set IsRe=0 where ItemID="+Convert.ToInt32(ViewState["comID"])+"");
			PanShow.Visible=false;
			BindData();
		}

		public string GetState(string State)
		{
			string StateStr="";
			// Only the exact string "1" gets the red markup. Any other value, null included, gets
			// the blue markup.
			if(State=="1")StateStr="<font color=#ff0000>已处理</font>";
			else StateStr="<font color=blue>未处理</font>";
			return StateStr;
		}

		private void ReButton_Click(object sender, System.EventArgs e)
		{
			string sql;
			// Each edited field has its single quotes doubled. ReTime is DateTime.Now written in
			// the server culture's date format. SetOk afterwards hides the panel, clears the
			// selection and rebinds.
			sql="update Quest set IsRe=1,Title='"+DataBase.SqlEscape(Title.Value)+"',Content='"+DataBase.SqlEscape(Content.Value)+"',"
				+"ReContent='"+DataBase.SqlEscape(ReContent.Value)+"',ReTime='"+DateTime.Now+"' where ItemID="+Convert.ToInt32(ViewState["comID"])+"";
			obj.SqlFunction(sql);
			SetOk();
		}
		private void AspNetPager1_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e) 
		{ 
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			BindData();
		}

		private void OkLinkButton_Click(object sender, System.EventArgs e)
		{
			
			// Marks the row handled without saving anything typed into the panel.
			SetOk();

		}
	}
}
