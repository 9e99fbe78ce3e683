/*
 * Binds the five newest visible News rows with ClassID=1 to DataList1 on the first load. Getlink
 * returns each title shortened through Tool.GetStringFormat at limit 36, with no link markup.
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
	/// <summary> Left_List1 的摘要说明。 </summary>
	public class Left_List1 : System.Web.UI.UserControl
	{
		protected DataBase obj=new DataBase();
		protected DataList DataList1;

		#region 事件处理
		/// <summary>页加载</summary>
		private void Page_Load(object sender, EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)BindData(); 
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
			// AddTime descending picks the newest rows, and NewsID ascending orders ties, so two
			// rows with the same AddTime list NewsID 3 before 5.
			string sql="SELECT top 5 * FROM News where IsShow=1 and ClassID=1 order by AddTime desc,NewsID";
			DataList1.DataSource=obj.GetDataSet(sql,"a");
			DataList1.DataBind();   
		}
		/// <summary>取生成内容页的地址</summary>
		public string Getlink(string Title,string NewsID){
			// The limit of 36 is wider than the 10 used by the home-page lists, and the result is
			// plain title text.
			Title=Tool.GetStringFormat(Title, 36);
			   
			return Title;
		}
		#endregion
	}
}
