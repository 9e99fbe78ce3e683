/*
 * Shows, on the first load only, the five newest BuyInfo rows with IsShow 1 and InfoType 1, each
 * linked through Getlink.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		HomeCz 的摘要说明。
	/// </summary>
	public class HomeCz : System.Web.UI.UserControl
	{
        protected System.Web.UI.WebControls.DataList DataList1;
		protected DataBase obj=new DataBase();

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
				BindData();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void BindData()
		{

			string strsql="SELECT top 5 * FROM BuyInfo  where IsShow=1 and InfoType=1 order by AddTime desc";
			DataList1.DataSource=obj.GetDataSet(strsql,"a");
			DataList1.DataBind();
		}
		/// <summary>
		/// For example, InfoID 7 gives a link to House_7.aspx that opens in a new window. The
		/// address passes through Tool.GetStringFormat with 17 and is HTML-encoded before it
		/// becomes the link text.
		/// </summary>
		public string Getlink(string Address,string InfoID)
		{
			Address=Tool.GetStringFormat(Address,17);
			return "<a  href=House_"+InfoID+".aspx target=_blank>"+HttpUtility.HtmlEncode(Address)+"</a>";
		}
	}
}
