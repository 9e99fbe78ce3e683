/*
 * Records a favourite for the logged-in user: it reads InfoID from the query string, checks login
 * through BLL, and inserts a Fav row with the current time only when none exists for that InfoID
 * and user. It then writes a page-closing script with a message; users who are not logged in get a
 * login prompt instead.
 */
namespace GaltaVia
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///	AddFav 的摘要说明。
	/// </summary>
	public class AddFav : System.Web.UI.Page
	{
		public int InfoID=0;
		protected DataBase obj=new DataBase();
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing InfoID leaves 0; a non-numeric one makes Convert.ToInt32 throw.
			if(Request.QueryString["InfoID"]!=null)InfoID=Convert.ToInt32(Request.QueryString["InfoID"]);
			//检查用户是否登录
			BLL bll=new BLL();
			if(!bll.IsLogin())Response.Write(Tool.java_close_page("请先登录再进行操作！"));
			else
			{
				string UserId=Convert.ToString(Session["UserId"]);
				// Doubling single quotes keeps the id inside its quoted SQL literal, e.g. a'b
				// becomes a''b.
				string safeUserId=UserId.Replace("'","''");
				string strSql;
				//检查是否已经收藏
				if(!obj.IsExist("select ItemID FROM Fav where InfoID="+InfoID+" and UserId='"+safeUserId+"'"))
				{
					//如果没有则添加
					strSql="INSERT INTO Fav(InfoID,UserId,AddTime) VALUES ("
						+InfoID+",'"+safeUserId+"','"+System.DateTime.Now+"')";
					obj.SqlFunction(strSql);
				}
				// The same message is shown whether the row was just added or already existed.
				Response.Write(Tool.java_close_page("信息已加入收藏夹中！"));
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
