/*
 * Lists the shown NEWS rows of one class, newest AddTime first, one page at a time. ClassID comes
 * from the query string and defaults to "0". It is read on every load, so ClassName, set through
 * GetClassName, is filled on postbacks as well. Both SQL statements pass ClassID through
 * Convert.ToInt32, so a non-numeric value throws FormatException. Page changes store the new index
 * and rebind.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebControlForLcy;
namespace GaltaVia
{
	/// <summary>
	/// NewsList 的摘要说明。
	/// </summary>
	public class NewsList : System.Web.UI.Page
	{
		protected DataBase obj =new DataBase();
		protected System.Web.UI.WebControls.DataList DataList1;
		protected string ClassID="0";
		public string ClassName="";
		protected WebControlForLcy.AspNetPager AspNetPager1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.QueryString["ClassID"]!=null)
			{
				this.ClassID=Request.QueryString["ClassID"];
			}
			// GetClassName gives labels for 1 to 5; the default "0" and any other value leave
			// ClassName empty.
			this.ClassName=this.GetClassName(this.ClassID);
			
			if(!IsPostBack)
			{
				// Same filter as BindData, so the pager's total matches the rows it pages through.
				AspNetPager1.RecordCount=obj.RecordCount("SELECT count(NewsID) FROM NEWS WHERE IsShow=1 and ClassID="+Convert.ToInt32(ClassID)+" ");
				BindData();
			}
		}
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		public void BindData()
		{
			
			string Sql="SELECT * FROM News  WHERE IsShow=1 and  ClassID="+Convert.ToInt32(this.ClassID)+" order by AddTime desc";
			DataList1.DataSource =  obj.GetPageDataSet(Sql,this.AspNetPager1.PageSize,this.AspNetPager1.CurrentPageIndex,"a");
			DataList1.DataBind();
		}
	
		private void AspNetPager1_PageChanged(object src ,WebControlForLcy.PageChangedEventArgs e)
		{
			// BindData reads the index, so it is assigned first.
			this.AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			this.BindData();
		}
		public string Getlink(string Title,string NewsID)
		{
			// The title goes through GetStringFormat with 36 and is returned without HTML
			// encoding.
			Title=Tool.GetStringFormat(Title,36);          
			return Title;
		}
		public string GetClassName(string ClassID)
		{
			string result="";	
			switch(ClassID)
			{
				case "1":
					result="房产动态"; 
					break;
				case "2":
					result="政策法规";
					break;
				case "3":
					result="相关资讯";
					break;
				case "4":
					result="合同范文";
					break;
				case "5":
					result="沈阳商情";
					break;
			}
			return result;
		}
	}
}
