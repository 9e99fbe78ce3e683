/*
 * Lets the signed-in member apply for a number. Bind shows the current IsVip state, Button1 checks
 * whether the typed number is free, and OkButton submits it. Submitting sets IsVip to -1, so later
 * loads show the pending state and lock the number box. GetState reads IsVip from the database
 * again at click time instead of relying on what the page showed.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Com_RenZheng 的摘要说明。
	/// </summary>
	public class Com_RenZheng : System.Web.UI.UserControl
	{
		public string UserId="";
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Label State;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Num;

		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=Convert.ToString(Session["UserId"]);
			if (!this.IsPostBack)
				Bind();
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
				
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器 
		///		修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
             this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		public void Bind()
		{
			string num="";
			OleDbDataReader dr=obj.GetDataReader("select * from UserMain where UserId='"+this.UserId.Replace("'","''")+"'");
			if (dr.Read())
			{
				this.ViewState["IsVip"]=dr["IsVip"].ToString();
				num=dr["num"].ToString();
			}
			dr.Close();
			string state="";
			switch(Convert.ToString(ViewState["IsVip"]))
			{
				case "0":
					state="未开通";		
					break;
				case "1":
					state="已开通";
					// Once the service is open or pending, the stored number is shown and the box
					// can no longer be edited.
					this.Num.Text=num;
					this.Num.Enabled=false;
					break;
				case "-1":
					state="审核中";
					this.Num.Enabled=false;
					this.Num.Text=num;
					break;
			}
			this.State.Text=state;
		}
		#endregion

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Both buttons stop if the page validators fail, before Convert.ToInt32 can be given
			// text that is not a number.
			if (!Page.IsValid) return;
			// GetState may run twice here, and each call queries the row again.
			if (GetState()==-1)
				Response.Write(Tool.java_page("信息已经申请过了，不用重复提交！"));
			else if (GetState()==1)
				Response.Write(Tool.java_page("服务已经开通了！"));
			else
			{
				if (!NumExists(Num.Text))
				{
					// Any state other than -1 or 1 lets the application go through, including the
					// 0 that a failed read returns.
					string str="UPDATE UserMain SET IsVip=-1,Num="+Convert.ToInt32(Num.Text)+" where UserId='"+this.UserId.Replace("'","''")+"'";
					obj.SqlFunction(str);
					Response.Write(Tool.java_jump_page("申请已经提交，等待审核中！",Request.RawUrl));
				}
				else
				{
					Response.Write(Tool.java_page("这个号码已经被申请过了！"));
				}
			}
		}
		public int GetState()
		{
			int state=0;
			try
			{
			OleDbDataReader dr=obj.GetDataReader("select * from UserMain where UserId='"+this.UserId.Replace("'","''")+"'");
			if (dr.Read())
				state=Convert.ToInt32(dr["IsVip"].ToString());
			dr.Close();
			}
			catch
			{
			}
			return state;
		}
		public bool NumExists(string num)
		{
			// True when any UserMain row already holds this number, whichever member owns it.
			return obj.IsExist("select num from UserMain where num="+Convert.ToInt32(Num.Text)+"");
		}
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if (!Page.IsValid) return;
			if (!NumExists(Num.Text))
				Response.Write(Tool.java_page("这个号码可以使用！"));
			else
				Response.Write(Tool.java_page("这个号码已经被申请过了！"));
		}
	}
}
