/*
 * Edits an existing news article or adds a new one, choosing the row from the NewsID query value.
 * On the first load, GetDL fills the category list before Bind loads the title, body and category,
 * because Bind selects among the list's items. ConfirmButton_Click updates the row when NewsID is
 * above zero and otherwise inserts a visible row with zero reads, then jumps back to the same URL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaVia.Admin
{
	public class Admin_New :Page
	{
		protected DataBase obj=new DataBase();
		protected DataGrid DataGrid1;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected HtmlInputText Title;
		protected Button ConfirmButton;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
		protected DropDownList DropDownList1;
		/// <summary>
		/// Stays 0 when the query string has no NewsID, so Bind finds no row and the save inserts;
		/// Page_Load sets it again on every request, postbacks included.
		/// </summary>
		protected int NewsID=0;
		protected RequiredFieldValidator RequiredFieldValidator1;

		private void Page_Load(object sender, EventArgs e)
		{
			if(Request.QueryString["NewsID"]!=null)
				NewsID = Convert.ToInt32(Request.QueryString["NewsID"]);
			if(!IsPostBack)
			{
				this.GetDL();
				this.Bind();
				ViewState["Url"]=Request.UrlReferrer;
			}
		}

        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            base.OnInit(e);
        }
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ConfirmButton.Click += new System.EventHandler(this.ConfirmButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		public void GetDL()
		{
			DataSet ds = obj.GetDataSet("select * from NewsClass order by Sort","a");
			DropDownList1.DataTextField="ClassName";
			DropDownList1.DataValueField="ClassID";
			DropDownList1.DataSource =ds;
			DropDownList1.DataBind();
			// Inserted after DataBind so the empty-valued prompt sits at index 0, above the bound
			// categories.
			DropDownList1.Items.Insert(0,new ListItem("--选择文章分类--",""));
		}
		
		public void Bind()
		{
			string ClassID = "";
			System.Data.OleDb.OleDbDataReader reader = obj.GetDataReader("select * from news where NewsID="+NewsID+"");
			if (reader.Read())
			{
				Title.Value= reader["Title"].ToString();
				FCKeditor1.Value=reader["Content"].ToString();
				ClassID=reader["ClassID"].ToString();
			}
			reader.Close();			

			// Selects only the item whose value equals the row's ClassID and clears the rest, so
			// ClassID "3" selects the item valued "3"; with no row found, the list keeps its
			// default selection.
			if(ClassID!="" && ClassID!=null)
			{
				for(int i=0;i<DropDownList1.Items.Count;i++)
				{
					if(DropDownList1.Items[i].Value==ClassID)
						DropDownList1.Items[i].Selected=true;
					else
						DropDownList1.Items[i].Selected=false;
				}
			}
		}
		
		
		/// <summary>
		/// Returns the ClassName for a numeric ID string, or the input unchanged when no NewsClass
		/// row matches; a non-numeric str makes Convert.ToInt32 throw.
		/// </summary>
		public string GetClass(string str)
		{
			int ClassID=Convert.ToInt32(str);
			System.Data.OleDb.OleDbDataReader reader = obj.GetDataReader("select * from NewsClass where ClassID="+ClassID+"");
			if (reader.Read())
			{
				str=reader["ClassName"].ToString();
			}
			reader.Close();	
			return str;
		}

		private static string SqlText(string s)
		{
			// Doubles each single quote so it's becomes it''s inside a quoted SQL literal; null
			// becomes an empty string.
			return s==null ? "" : s.Replace("'","''");
		}

		private void ConfirmButton_Click(object sender, System.EventArgs e)
		{
			int ClassID = Convert.ToInt32(DropDownList1.SelectedItem.Value);
			string strsql ="";
			if(NewsID>0)
			{
				strsql="UPDATE News SET Title='"+SqlText(Title.Value)+"',Content='"+SqlText(FCKeditor1.Value)+"',"
					+"ClassID="+ClassID+"  WHERE NewsID="+NewsID+"";
			}
			else
			{
				strsql="INSERT INTO News (Title,Content,ClassID,AddTime,IsShow,ReadSum) VALUES ('"+SqlText(Title.Value)+"','"+SqlText(FCKeditor1.Value)+"',"+ClassID+",'"+DateTime.Now+"',1,0)";
			}
			obj.SqlFunction(strsql);
			Response.Write(Tool.java_jump_page("发布成功",Request.RawUrl));
		}
	}
}
