/*
 * Changes the signed-in member's password after checking the old password against UserMain.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Com_UserEditPwd 的摘要说明。
	/// </summary>
	public class Com_UserEditPwd : System.Web.UI.UserControl
	{
		/// <summary>
		/// A label that shows the session's member id; the click handler reads Session["UserId"]
		/// directly rather than this label.
		/// </summary>
		protected System.Web.UI.WebControls.Label UserId;
		protected System.Web.UI.WebControls.Button EditButton;
		protected System.Web.UI.HtmlControls.HtmlInputText UserPassword;
		protected System.Web.UI.HtmlControls.HtmlInputText ComPassword;
		protected System.Web.UI.HtmlControls.HtmlInputText OldUserPassword;
		protected DataBase obj=new DataBase();

		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId.Text=Convert.ToString(Session["UserId"]);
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
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);

            this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		private void EditButton_Click(object sender, System.EventArgs e)
		{
			// Both the old and the new password are trimmed, so a password typed with spaces
			// around it is compared and stored without them. The row must match both the old
			// password and the session's id.
			if (obj.IsExist("select * from UserMain where UserPassword='"+OldUserPassword.Value.Trim().Replace("'","''")+"' and UserId='"+Convert.ToString(Session["UserId"]).Replace("'","''")+"'"))
			{
				string str="UPDATE UserMain SET UserPassword='"+UserPassword.Value.Trim().Replace("'","''")+"'  WHERE UserId='"+Convert.ToString(Session["UserId"]).Replace("'","''")+"'";
				obj.SqlFunction(str);
				// On success the current URL is reloaded; otherwise only the message is shown.
				Response.Write(Tool.java_jump_page("密码修改成功！",Request.RawUrl));
			}
			else
				Response.Write(Tool.java_page("原密码不正确！"));
		}
	}
}
