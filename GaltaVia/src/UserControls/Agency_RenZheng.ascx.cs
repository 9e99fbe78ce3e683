/*
 * Lets the signed-in user apply for a service number kept in UserMain.num. Bind shows the current
 * state and fills and locks the Num box once an application is pending or open. OkButton_Click
 * checks the state through GetState, then the number through NumExists, before it stores the
 * number with IsVip set to -1. Button1_Click only reports whether the number is free. Both buttons
 * stop when the page validators fail.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaVia.UserControls
{
	/// <summary>
	///Agency_RenZheng 的摘要说明。
	/// </summary>
	public class Agency_RenZheng : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Label State;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected DataBase obj = new DataBase();
		public string UserId ="";
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Num;

		#region 加载函数
		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId = Convert.ToString(Session["UserId"]);
			if (!Page.IsPostBack)
			{
				Bind();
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
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion
			
		
		#region 用户自定义函数
		public void Bind()
		{
			string num="";       
			OleDbDataReader dr = obj.GetDataReader("select * from UserMain where UserId='" + UserId.Replace("'","''") + "'");
			if(dr.Read())
			{
				// Kept in ViewState and read back by the switch; for "0" the Num box stays empty
				// and editable.
				this.ViewState["IsVip"] = dr["IsVip"].ToString();   
				num = dr["num"].ToString();  
			}
			dr.Close();

			string state="";
			switch(Convert.ToString(ViewState["IsVip"]))
			{
				case "0":
					state ="未开通";
					break;
				case "1":
					state = "已开通";
					Num.Text = num;
					Num.Enabled = false;
					break;
				case "-1":
					state ="审核中";
					Num.Enabled = false;
					Num.Text = num;
					break;
			}
			State.Text = state;
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if(!Page.IsValid) return;
			// GetState is read from the database again for each branch test, so up to two lookups
			// are made.
			if(this.GetState() == -1)
			{
				Response.Write(Tool.java_page("信息已经申请过了，不用重复提交！"));	
			}
			else if(this.GetState() == 1)
			{
				Response.Write(Tool.java_page("服务已经开通了！"));	
			}
			else if(!NumExists(this.Num.Text))
			{
				// IsVip -1 marks the application as under review. The validators keep out box text
				// that is not an integer, which Convert.ToInt32 would throw on.
				string strSQL ="UPDATE UserMain SET IsVip=-1,Num="+Convert.ToInt32(Num.Text)+" where UserId='"+UserId.Replace("'","''")+"'";
				obj.SqlFunction(strSQL);				
				// The jump target is the current RawUrl, so the page loads again and Bind shows
				// the under-review state.
				Response.Write(Tool.java_jump_page("申请已经提交，等待审核中！",Request.RawUrl));	
			}
			else
			{
				Response.Write(Tool.java_page("这个号码已经被申请过了！"));	
			}
		}

		public int GetState()
		{
			// Stays 0 when no row matches or the read throws, and OkButton_Click treats 0 as not
			// yet applied.
			int ResultState=0;
			try
			{
				OleDbDataReader dr = obj.GetDataReader("select * from UserMain where UserId='" + UserId.Replace("'","''") + "'");
				if(dr.Read())
				{
					// An IsVip value that is not an integer makes Convert.ToInt32 throw; the catch
					// below turns that into 0.
					ResultState = Convert.ToInt32(dr["IsVip"].ToString());				
				}
				dr.Close();
			}
			catch
			{
			}
			return ResultState;
		}

		public bool NumExists(string num)
		{
			// True when any UserMain row already holds this number, including the user's own row.
			return obj.IsExist("select num from UserMain where num=" + Convert.ToInt32(Num.Text) + "");
		}
        

		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The validators must pass first, since Convert.ToInt32 in NumExists throws on text
			// that is not an integer.
			if(!Page.IsValid) return;
			if(!NumExists(Num.Text))
				Response.Write(Tool.java_page("这个号码可以使用！"));					
			else
				Response.Write(Tool.java_page("这个号码已经被申请过了！"));								
		}

	}
}
