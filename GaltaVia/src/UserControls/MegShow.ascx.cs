/*
 * Shows one Megs message to the session user and marks it read. Page_Load takes ItemID from the
 * query string, updates IsRead on every load, and on the first load Bind fills three labels from
 * the matching row. Both statements filter on ItemID and on the session UserId, so they match only
 * the current user's own messages.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using WebControlForLcy;
	/// <summary> MegShow 的摘要说明。 </summary>
	public class MegShow : System.Web.UI.UserControl
	{
		protected DataBase obj=new DataBase();

		/// <summary>
		/// ItemID stays 0 when the query string has no ItemID, and Bind then runs with ItemID=0.
		/// </summary>
		public int ItemID=0;
		public string UserId="";
		#region 事件处理
		/// <summary>页加载</summary>
		private void Page_Load(object sender, EventArgs e)
		{
			// With no session value, Convert.ToString(null) gives an empty string, so Replace
			// below is never called on null.
			UserId=Convert.ToString(Session["UserId"]);
			if(Request.QueryString["ItemID"]!=null)
			{
				// A non-numeric ItemID makes Convert.ToInt32 throw FormatException.
				ItemID=Convert.ToInt32(Request.QueryString["ItemID"]);
				// This runs on every load, postbacks included, and sets IsRead=1 before the
				// message is read below.
				obj.SqlFunction("Update Megs SET IsRead=1 where ItemID="+ItemID+" and UserId='"+UserId.Replace("'","''")+"'");
			}
			if(!IsPostBack)Bind();
			
		}

		/// <summary>页初始化</summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		/// 初始化设计器
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion 

		#region 自定义方法
		/// <summary>绑定数据</summary>   
		public void Bind(){
			// Read() is false when no row matches, and the labels then keep their markup defaults.
			// The reader is closed in both cases.
			OleDbDataReader dr=obj.GetDataReader("select * from Megs where ItemID="+ItemID+" and UserId='"+UserId.Replace("'","''")+"'");
			if(dr.Read())
			{
				// The title is HTML-encoded, the body is converted by Tool.TextToHtml, and the
				// time is formatted by Tool.GetDate with format 4.
				Title.Text=HttpUtility.HtmlEncode(dr["Title"].ToString());
				Content.Text=Tool.TextToHtml(dr["Content"].ToString());
				AddTime.Text=Tool.GetDate(dr["AddTime"].ToString(),4);
			}
			dr.Close();
		}
		#endregion
	  	protected System.Web.UI.WebControls.Label Content;
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Label AddTime;
	}
}
