/*
 * Shows the signed-in member's service state, read once on the first load from the IsVip and num
 * columns of UserMain.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Com_Num 的摘要说明。
	/// </summary>
	public class Com_Num : System.Web.UI.UserControl
	{
		public string UserId="";
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.Label State;

		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=System.Convert.ToString(Session["UserId"]);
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
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion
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
			// If no row is found, or IsVip holds any value other than 0, 1 or -1, the label is
			// left empty.
			switch(Convert.ToString(ViewState["IsVip"]))
			{
				case "0":
					state="未开通";		
					break;
				case "1":
					// When the service is open, the label links to a page named after the member's
					// number, such as 8001.aspx for num 8001, opening in a new window.
					state="已开通\t&nbsp;&nbsp;<a href="+num+".aspx target=_blank><font color=#0000cd>"+num+"</font></a> ";
					break;
				case "-1":
					state="审核中";
					break;
			}
            
			this.State.Text=state;
		}

	}
}
