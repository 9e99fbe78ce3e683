/*
 * Lists the signed-in member's News rows one page at a time, and lets members who pass the
 * BLL.IsVip check move chosen rows to the top. The pager's total is counted once, on the first
 * load. Later pages come from the pager's PageChanged event, which sets the page index and binds
 * again. The .ascx markup calls GetClassName and GetIsShow while it renders each item.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Com_New_List 的摘要说明。
	/// </summary>
	public class Com_New_List : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected DataBase obj=new DataBase();
		protected WebControlForLcy.AspNetPager AspNetPager1;
		public bool IsVip=false;
		protected System.Web.UI.WebControls.Button ButtonPm;
		public string UserId;

		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=Convert.ToString(Session["UserId"]);
		
			BLL bll=new BLL();
			// Worked out on every request, postbacks included, because ButtonPm_Click reads it.
			IsVip=bll.IsVip(UserId);
			if (!this.IsPostBack)
			{
				AspNetPager1.RecordCount=obj.RecordCount("SELECT count(NewsID) FROM News where UserId='"+UserId.Replace("'","''")+"'");
				BindData();
			}
		}



		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitPage();
			// InitPage runs before InitializeComponent, so the pager's event is wired before Load.
			InitializeComponent();
			base.OnInit(e);
		}
				
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器 
		///		修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
             this.ButtonPm.Click += new System.EventHandler(this.ButtonPm_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		public void InitPage()
		{
			this.AspNetPager1.PageChanged+=new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
		}
		public void BindData()
		{
			string strsql="select * FROM News where UserId='"+UserId.Replace("'","''")+"' order by AddTime desc ";
			// GetPageDataSet receives the newest-first query, the page size and the current page
			// index.
			this.DataList1.DataSource=obj.GetPageDataSet(strsql,this.AspNetPager1.PageSize, this.AspNetPager1.CurrentPageIndex, "a");
			this.DataList1.DataBind();
		}
		public string GetClassName(string ClassID)
		{
			string str="";
			// int.Parse throws if ClassID is not a number; an id with no matching row returns an
			// empty string.
			OleDbDataReader dr=obj.GetDataReader("select * from NewsClass where ClassID="+int.Parse(ClassID)+"");
			if (dr.Read())
			{
				str=dr["ClassName"].ToString();
			}
			dr.Close();
			return str;
		}
		private void AspNetPager1_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e)
		{
			this.AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			this.BindData();
		}

		public string GetIsShow(string IsShow)
		{
			string IsShowStr="";
			// Only "1" counts as published; any other value, including an empty one, shows the red
			// pending label.
			if (IsShow=="1")
				IsShowStr="<font color =green>发布</font>";
			else
				IsShowStr="<font color =red>待审</font>";
			return IsShowStr;
		}

		private void ButtonPm_Click(object sender, System.EventArgs e)
		{
            if (IsVip)
			{
				for(int i=0;i<DataList1.Items.Count;i++)
				{
					CheckBox ch=(CheckBox)DataList1.Items[i].FindControl("CheckBox1");
					Label NewsID=(Label)DataList1.Items[i].FindControl("NewsID");
						string ID=NewsID.Text;
					if (ch.Checked==true)
					{
						// Setting AddTime to now puts the row first in BindData's newest-first
						// order. The alert script is written once for each checked item.
						string Str="UPDATE News SET AddTime='"+System.DateTime.Now+"'  where NewsID="+Convert.ToInt32(ID)+"";
						obj.SqlFunction(Str);
						Response.Write(Tool.java_page("操作完成！"));
					}
				}
				BindData();
			}
			else
			{
				Response.Write(Tool.java_page("本功能仅限认证会员使用！"));
			}
		}

	}
}
