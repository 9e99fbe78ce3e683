/*
 * Looks up the request cookie named Admin on every load, postbacks included, and tests its value.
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
	/// <summary> Limite 的摘要说明。 </summary>
	public class Limite : System.Web.UI.UserControl
	{
		#region 事件处理
		/// <summary>页加载</summary>
		private void Page_Load(object sender, EventArgs e)
		{
			// Request.Cookies returns null when the browser sent no Admin cookie, which is why the
			// null check comes before Value is read.
			HttpCookie UserIdCookie = Request.Cookies["Admin"];
			if (UserIdCookie!=null)
			{
				if (Convert.ToString(UserIdCookie.Value)==null)
				{
				}
			}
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
   
	}
}
