/*
 * Builds a search form: on the first load two drop-downs are filled from the Shi and HuXi tables.
 * When Button1 is clicked, the chosen filters are turned into a query string and the browser is
 * redirected to Search.aspx. The drop-downs get their items only on the first load, so their lists
 * and selections on postback come from view state.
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
	/// <summary> HomeSeach 的摘要说明。 </summary>
	public class HomeSeach : System.Web.UI.UserControl
	{
		protected DataBase obj=new DataBase();

		protected System.Web.UI.WebControls.DropDownList dropArea;
		protected System.Web.UI.WebControls.DropDownList HuXi;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlSelect InfoType;
		protected System.Web.UI.HtmlControls.HtmlSelect Price;
		protected System.Web.UI.HtmlControls.HtmlSelect Area;
		#region 事件处理
		/// <summary>页加载</summary>
		private void Page_Load(object sender, EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack){
				// Both lists must be filled before the user can submit, because Button1_Click
				// reads SelectedItem from each of them.
				GetdropArea();
				GetHuXi();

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
		{    this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion 

		#region 自定义方法
		/// <summary>
		/// DataBind replaces the items, so the empty-value placeholder is inserted afterwards at
		/// index 0; that keeps it as the default selection and lets the click handler treat "" as
		/// no filter.
		/// </summary>
		public void GetdropArea(){
			DataSet ds=obj.GetDataSet("select * from Shi order by Sort","a");
			dropArea.DataTextField="ShiName";
			dropArea.DataValueField="ShiID";
			dropArea.DataSource=ds;
			dropArea.DataBind();
			dropArea.Items.Insert(0, new ListItem("不限地区",""));
		}
		/// <summary>
		/// Same pattern as GetdropArea: rows from HuXi in Sort order, then a placeholder whose
		/// value is empty at the top.
		/// </summary>
		public void GetHuXi(){
			DataSet ds=obj.GetDataSet("select * from HuXi order by Sort","a");
			HuXi.DataTextField="HuXiName";
			HuXi.DataValueField="HuXiID";
			HuXi.DataSource=ds;
			HuXi.DataBind();
			HuXi.Items.Insert(0, new ListItem("户型不限",""));
		}

		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// InfoType is always sent; each of the other filters is appended only when its value
			// is non-empty.
			string url="Search.aspx?InfoType="+InfoType.Value;
			// For the area filter the display text is sent as ShiName, not the ShiID value.
			// Example: if only Price is set to p, the URL becomes
			// Search.aspx?InfoType=<value>&&Price=p.
			if(dropArea.SelectedItem.Value!="") url+="&&ShiName="+dropArea.SelectedItem.Text;
			if(Price.Value!="") url+="&&Price="+Price.Value;
			if(Area.Value!="") url+="&&Area="+Area.Value;
			// HuXi, unlike the area list, sends its HuXiID value.
			if(HuXi.SelectedItem.Value!="") url+="&&HuxiID="+HuXi.SelectedItem.Value; 
			// Response.Redirect ends this response, so nothing after it runs.
			Response.Redirect(url);
		}


	}
}
