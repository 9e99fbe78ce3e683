/*
 * Lets an admin insert messages into the Megs table through BLL.SendMeg and clear that table. One
 * button sends the same title and content to every UserMain row. Another sends to a single user id
 * after checking that the id exists. Two more delete messages, either those older than a chosen
 * number of months or all of them. A UserId query-string value pre-fills the recipient box on the
 * first load only.
 */
using System;
	using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GaltaVia;
namespace GaltaVia.Admin
{
	/// <summary>
	/// SendMeg 的摘要说明。
	/// </summary>
	public class SendMeg : System.Web.UI.Page
	{
		/// <summary>
		/// Each call on this object opens and closes its own connection, except GetDataReader,
		/// whose reader keeps the connection until it is closed.
		/// </summary>
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.LinkButton DelButton;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.LinkButton LinkButton2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.LinkButton DelAll;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.TextBox UserId;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack && Request.QueryString["UserId"]!=null)UserId.Text=Request.QueryString["UserId"];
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
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.DelAll.Click+=new EventHandler(DelAll_Click);
			this.LinkButton2.Click+=new EventHandler(LinkButton2_Click);
			this.DelButton.Click+=new EventHandler(DelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			BLL bll=new BLL();
			// The reader stays open while each SendMeg runs its own insert on a separate
			// connection, giving one message per user row. With no users, nothing is inserted but
			// the sent message still shows.
			OleDbDataReader myReader=obj.GetDataReader("select * from UserMain"); 
			while(myReader.Read())
			{
				bll.SendMeg(myReader["UserId"].ToString(),Title.Text,Content.Text);
			}
			myReader.Close();
			Response.Write(Tool.java_jump_page("信息已发送!",Request.RawUrl));
		}


		private void DelButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The selected value must parse as a whole number. For example, 3 sets the cutoff
				// three months before now, and rows with an earlier AddTime are deleted. A missing
				// selection, a non-numeric value or a failed delete all land in the catch and show
				// the same prompt.
				int months=Convert.ToInt32(DropDownList1.SelectedItem.Value);
				System.DateTime dt=System.DateTime.Now.AddMonths(-months);
				// The cutoff is written between # delimiters in the server culture's date format.
				string commandStr="delete from Megs where AddTime<#"+dt+"#";
			
				// SqlFunction either returns true or throws, so the jump script is written
				// whenever the delete completes.
				if(obj.SqlFunction(commandStr))Response.Write(Tool.java_jump_page("操作完成!",Request.RawUrl));
			}
			catch
			{
				Response.Write(Tool.java_page("选择条件!"));
			}
		}

		private void LinkButton2_Click(object sender, System.EventArgs e)
		{
			// The id is escaped for the existence check. SendMeg escapes the raw id itself.
			if(obj.IsExist("select * from UserMain where UserId='"+DataBase.SqlEscape(UserId.Text)+"'"))
			{
				BLL bll=new BLL();
				bll.SendMeg(UserId.Text,Title.Text,Content.Text);
				Response.Write(Tool.java_jump_page("信息已发送!",Request.RawUrl));
				
			}
			else
			{
				Response.Write("<script language=javascript>window.alert('没有此用户！')</script>"); 
			}
		}

		private void DelAll_Click(object sender, System.EventArgs e)
		{
			// Removes every Megs row, with no condition and no confirmation in this handler.
			string commandStr="delete from Megs ";
			
			if(obj.SqlFunction(commandStr))Response.Write(Tool.java_jump_page("操作完成!",Request.RawUrl));
		}
	}
}
