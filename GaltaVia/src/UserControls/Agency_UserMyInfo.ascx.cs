/*
 * Lists the logged-in user's BuyInfo rows of one InfoType, a page at a time, and lets the user
 * delete, pause or republish checked rows. The type comes from the query string and defaults to 0.
 * On first load the pager gets the total row count and BindData fetches the current page; paging
 * and each bulk action call BindData again. Every delete or update also matches UserId, so only
 * the user's own rows change. GetInfoType and GetIsShow turn stored codes into display text.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForLcy;

	/// <summary>
	///		Agency_UserMyInfo 的摘要说明。
	/// </summary>
	public class Agency_UserMyInfo : System.Web.UI.UserControl
	{

		protected System.Web.UI.WebControls.DataList DataList1;
		protected DataBase obj =new DataBase();
		public string UserId;
		/// <summary>
		/// Stays 0 unless the query string gives InfoType; a non-numeric value makes
		/// Convert.ToInt32 throw.
		/// </summary>
		public int InfoType=0;
		protected System.Web.UI.WebControls.Button Del;
		protected System.Web.UI.WebControls.Button Stop;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
      UserId=Convert.ToString(Session["UserId"]);
	    if(Request.QueryString["InfoType"]!=null) InfoType =Convert.ToInt32(Request.QueryString["InfoType"]);
			if(!IsPostBack)
			{
				// Total row count for the pager, computed only on first load.
				AspNetPager1.RecordCount =obj.RecordCount("SELECT count(InfoID) FROM BuyInfo where UserId='"+ SqlStr(UserId)+"' AND InfoType="+InfoType+"");
				BindData();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitPage();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Stop.Click += new System.EventHandler(this.Stop_Click);
			this.Del.Click += new System.EventHandler(this.Del_Click);
		  this.Button1.Click += new System.EventHandler(this.Button1_Click);
		  this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private static string SqlStr(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		public void InitPage(){
			AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(AspNetPager1_PageChanged);
			
		}
		public void BindData(){
			string sql ="select * FROM BuyInfo where UserId='"+ SqlStr(UserId)+"' AND InfoType="+InfoType +" order by AddTime desc ";
			// Fetches only the rows of the pager's current page, using its PageSize and
			// CurrentPageIndex.
			DataList1.DataSource  = obj.GetPageDataSet(sql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a") ;
			DataList1.DataBind();
		}
	
		private void Del_Click(object sender, System.EventArgs e)
		{
			for(int i=0; i < DataList1.Items.Count; i++) {
				// Relies on the item template holding controls with these IDs; FindControl returns
				// null when an ID is absent.
				CheckBox CheckBox1 = (CheckBox)DataList1.Items[i].FindControl("CheckBox1"); 
				Label LabelItemID = (Label)DataList1.Items[i].FindControl("LabelItemID");
				string ItemID =LabelItemID.Text; 
				if(CheckBox1.Checked)
				{
					string strsql;
					// InfoID goes through Convert.ToInt32, so the label text must be numeric. The
					// UserId condition leaves other users' rows untouched.
					strsql="Delete from BuyInfo where InfoID=" +Convert.ToInt32(ItemID) +" AND UserId='"+ SqlStr(UserId)+"'";
					obj.SqlFunction(strsql);
				}
			}
			// Rebinds so the deleted rows disappear from the current page.
			BindData();
		}
	
		private void Stop_Click(object sender, System.EventArgs e)
		{
			for(int i=0; i < DataList1.Items.Count; i++) {
				CheckBox CheckBox1 = (CheckBox)DataList1.Items[i].FindControl("CheckBox1"); 
				Label LabelItemID = (Label)DataList1.Items[i].FindControl("LabelItemID");
				string ItemID =LabelItemID.Text; 
				if(CheckBox1.Checked)
				{
					string strsql;
					// IsShow 0 pauses a row; Button1_Click sets it back to 1.
					strsql="UPDATE BuyInfo SET IsShow=0  where InfoID=" +Convert.ToInt32(ItemID) +" AND UserId='"+ SqlStr(UserId)+"'";
					obj.SqlFunction(strsql);
				}
			}
			BindData();
		}
		/// <summary>
		/// Maps codes "1" to "4" to rent, sale, wanted-to-rent and wanted-to-buy labels; any other
		/// code gives "".
		/// </summary>
		public string GetInfoType(string  InfoType)
		{
			string typestr="";
			switch(InfoType)
			{
				case "1":
					typestr="出租房屋";
					break;
				case "2":
					typestr="出售房屋";
					break;
				case "3":
					typestr="求租房屋";
					break;
				case "4":
					typestr="求购房屋";
					break;
		}
			return typestr;
		}

		public string GetIsShow(string IsShow)
		{
			string Isshowstr="";
			// Returns HTML: "1" gives a green published label, and anything else, including an
			// empty string, gives a red paused label.
			if(IsShow == "1") Isshowstr="<font color =green>发布</font>"; else Isshowstr="<font color =red>暂停</font>" ;
			return Isshowstr;
		}
		
		

		private void AspNetPager1_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e)
		{
			// The new index is stored before BindData, which reads it to pick the page.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			BindData();
		}


		private void Button1_Click(object sender, System.EventArgs e)
		{
			for(int i=0; i < DataList1.Items.Count; i++) {
				CheckBox CheckBox1 = (CheckBox)DataList1.Items[i].FindControl("CheckBox1"); 
				Label LabelItemID = (Label)DataList1.Items[i].FindControl("LabelItemID");
				string ItemID =LabelItemID.Text; 
				if(CheckBox1.Checked)
				{
					string strsql;
					strsql="UPDATE BuyInfo SET IsShow=1  where InfoID=" +Convert.ToInt32(ItemID) +" AND UserId='"+ SqlStr(UserId)+"'";
					obj.SqlFunction(strsql);
				}
			}
			BindData();
		}
	}
}
