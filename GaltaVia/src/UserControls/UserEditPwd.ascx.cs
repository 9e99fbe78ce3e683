/*
 * Lets the signed-in user change their password. Page_Load shows the session user id. The button
 * handler first checks that the typed old password matches the UserMain row for that id. Only then
 * does it write the new password to the same row; otherwise it responds with an error message.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls; 
	/// <summary>
	///		UserEditPwd 的摘要说明
	/// </summary>
	public class UserEditPwd : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label UserId;
		protected System.Web.UI.WebControls.Button EditButton;
		protected System.Web.UI.HtmlControls.HtmlInputText UserPassword;
		protected System.Web.UI.HtmlControls.HtmlInputText ComPassword;
		protected System.Web.UI.HtmlControls.HtmlInputText OldUserPassword;
		protected DataBase obj=new DataBase();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			UserId.Text=Convert.ToString((Session["UserId"]));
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles single quotes so the value fits in a quoted SQL literal; null becomes an empty
		/// string.
		/// </summary>
		private static string SqlText(string s)
		{
			return s==null ? "" : s.Replace("'","''");
		}

		private void EditButton_Click(object sender, System.EventArgs e)
		{
			// The typed old password is trimmed before matching, so spaces the user adds around it
			// are ignored; the new one is trimmed the same way before saving.
			if (obj.IsExist("select * from UserMain where UserPassword='"+SqlText(OldUserPassword.Value.Trim())+"' and UserId='"+SqlText(Convert.ToString(Session["UserId"]))+"'")==true) 
			{
			 
				string SqlStr;
				SqlStr="UPDATE UserMain SET UserPassword='" + SqlText(UserPassword.Value.Trim())+
						"'  WHERE UserId='"+SqlText(Convert.ToString(Session["UserId"]))+"'";
				obj.SqlFunction(SqlStr);
				Response.Write(Tool.java_jump_page("密码修改成功！",Request.RawUrl));
			} 
			else 
			{
				Response.Write(Tool.java_page("原密码不正确！"));
			}
		}
	}
}
