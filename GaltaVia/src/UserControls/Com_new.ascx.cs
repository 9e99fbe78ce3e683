/*
 * Lets the signed-in member post a news article in a chosen NewsClass category. The category list
 * is bound once, on the first load. The submit handler inserts the row with IsShow set to 0, so
 * Com_New_List shows it as pending until that flag changes.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Com_new 的摘要说明。
	/// </summary>
	public class Com_new : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button EditButton;
		public string UserId="";
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText Text1;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected WebControlForLcy.RichEdit RichEdit1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=Convert.ToString(Session["UserId"]);
			if (!this.IsPostBack)
				GetDL();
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
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            this.Title.ServerChange += new System.EventHandler(this.Title_ServerChange);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		public void GetDL()
		{
			DataSet ds=obj.GetDataSet("select * from NewsClass order by Sort","a");
			this.DropDownList1.DataTextField="ClassName";
			this.DropDownList1.DataValueField="ClassID";
			this.DropDownList1.DataSource=ds;
			this.DropDownList1.DataBind();
			// The placeholder has an empty value and goes at index 0, ahead of the categories
			// sorted by Sort.
			this.DropDownList1.Items.Insert(0,new ListItem("--选择文章分类--",""));
		}
		private void EditButton_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				// Convert.ToInt32 throws on the placeholder's empty value, so this line relies on
				// Page.IsValid having rejected it.
				int ClassID=Convert.ToInt32(DropDownList1.SelectedItem.Value);
				string str="";
				// Adding "" in front turns a null editor text into an empty string before quotes
				// are doubled. DateTime.Now is inserted as text in the server's current culture
				// format.
				str="INSERT INTO News (Title,Content,AddTime,IsShow,UserId,ClassID) VALUES ('"+Title.Value.Replace("'","''")+"','"+(""+RichEdit1.Text).Replace("'","''")+"','"+System.DateTime.Now+"',0,'"+UserId.Replace("'","''")+"',"+ClassID+" )";
				obj.SqlFunction(str);
				Response.Write(Tool.java_jump_page("信息已经发布",Request.RawUrl));
			}
			else
				Response.Write(Tool.java_page("资料格式不正确或者不完整，请查看红色提示文字"));
		}

		#endregion

		private void Title_ServerChange(object sender, System.EventArgs e)
		{
		
		}


	}
}
