/*
 * Lets the signed-in user post a news item. The first load fills DropDownList1 with NewsClass rows
 * ordered by Sort, and EditButton_Click, once page validation passes, inserts a News row with the
 * chosen class, the RichEdit1 content, the current time and IsShow set to 0.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Agency_new 的摘要说明。
	/// </summary>
	public class Agency_new : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button EditButton;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText Text1;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected WebControlForLcy.RichEdit RichEdit1;
		protected DataBase obj=new DataBase();
		public string UserId="";

		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=Convert.ToString(Session["UserId"]);
			
			if(!IsPostBack)//第一次加载
				GetDL();//绑定类别
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			this.Title.ServerChange += new System.EventHandler(this.Title_ServerChange);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		public void GetDL()
		{
			//新闻类别
			DataSet Ds=obj.GetDataSet("select * from NewsClass order by Sort","a"); 
			DropDownList1.DataTextField="ClassName";
			DropDownList1.DataValueField="ClassID";
			DropDownList1.DataSource=Ds;
			DropDownList1.DataBind();
			// Inserted after DataBind, which would otherwise replace the list items;
			// Convert.ToInt32 in EditButton_Click throws a FormatException on its empty value if
			// it is ever posted.
			DropDownList1.Items.Insert(0,new ListItem("--选择文章分类--",""));
		}

		#endregion

		/// <summary>
		/// Same quote doubling as in Agency_Info: null becomes an empty string.
		/// </summary>
		private static string SqlText(string s)
		{
			if(s==null)
				return "";
			return s.Replace("'","''");
		}

		private void EditButton_Click(object sender, System.EventArgs e)
		{
			//新增
			if(Page.IsValid)
			{
				int classId = Convert.ToInt32(DropDownList1.SelectedItem.Value);
				string strSql="";
	
				// DateTime.Now goes in as its current-culture string form, and classId is numeric,
				// so it is written without quotes.
				strSql="INSERT INTO News (Title,Content,AddTime,IsShow,UserId,ClassID) VALUES ('" + SqlText(Title.Value) + "','" + SqlText(RichEdit1.Text) + "','" + DateTime.Now + "',0,'"+SqlText(UserId)+"',"+classId+" )";
				obj.SqlFunction(strSql);	
				Response.Write(Tool.java_jump_page("信息已经发布",Request.RawUrl));
			}
			else
				Response.Write(Tool.java_page("资料格式不正确或者不完整，请查看红色提示文字"));
		}

		private void Title_ServerChange(object sender, System.EventArgs e)
		{
		
		}
	}
}
