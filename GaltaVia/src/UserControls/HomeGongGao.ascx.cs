/*
 * Shows the four most recent GongGao rows in DataList1, and Getlink turns each row into an anchor
 * to GongGao.aspx. The query result is held in the ASP.NET application cache under the key
 * "SiteGongGao". That entry is shared by every request and user, so most page loads bind from
 * memory instead of reading the database.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Web.Caching;
	/// <summary> HomeGongGao 的摘要说明。 </summary>
	public class HomeGongGao : System.Web.UI.UserControl
	{
		protected DataBase obj = new DataBase();
		protected DataList DataList1;

		#region 事件处理
		/// <summary>页加载</summary>
		private void Page_Load(object sender, EventArgs e)
		{
			// Binding only on the first request means a postback neither re-queries nor resets the
			// list.
			if(!IsPostBack)
				BindData(); 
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
		/// <summary> 绑定数据 </summary>
		public void BindData()
		{
			// A missing entry, whether never inserted, expired or evicted, comes back as null and
			// sends control into the database branch.
			DataSet ds = (DataSet)Cache["SiteGongGao"];
			if(ds==null) 
			{
				string sql="SELECT top 4 * FROM GongGao  order by AddTime desc";
				ds=obj.GetDataSet(sql,"SiteGongGao");
				// Absolute expiry with no sliding window: an entry inserted at 08:00 lasts until
				// 16:00 however often it is read, so a row added at 09:00 stays hidden until then.
				Cache.Insert("SiteGongGao", ds,null, DateTime.Now.AddHours(8), TimeSpan.Zero);
			}
			DataList1.DataSource=ds;
			DataList1.DataBind();   
		}
		/// <summary>取生成内容页的地址</summary>
		public string Getlink(string Title,string GID)
		{
			// The title goes through Tool.GetStringFormat with a limit of 10 before it becomes the
			// link text.
			Title=Tool.GetStringFormat(Title, 10);
			return "<a class=n1 href=GongGao.aspx?GID="+GID+" target=_blank>"+Title+"</a>";
		}
		#endregion
	}
}
