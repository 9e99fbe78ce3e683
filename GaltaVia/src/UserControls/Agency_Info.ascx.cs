/*
 * Lets the signed-in user edit their UserMain profile and upload a logo. Page_Load reads UserId
 * from the session on every request but fills the form only on the first load, so posted values
 * survive until the button handlers read them. Button2_Click writes the text fields back.
 * Button1_Click saves the uploaded file under UpLoad with a generated name and stores that name as
 * Logo.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Agency_Info 的摘要说明。
	/// </summary>
	public class Agency_Info : System.Web.UI.UserControl
	{
		/// <summary>
		/// Set from the session in Page_Load before any click handler runs; all three queries in
		/// this control key on it.
		/// </summary>
		public string UserId="";
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.Label UserIdText;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlTextArea Info;
		protected System.Web.UI.HtmlControls.HtmlInputText Tel1;
		protected System.Web.UI.HtmlControls.HtmlInputText JingYing;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.HtmlControls.HtmlInputText ZjName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.HtmlControls.HtmlInputText UserMail;
		protected System.Web.UI.HtmlControls.HtmlInputText Address;
		protected System.Web.UI.HtmlControls.HtmlInputText SelfTitle;
		protected System.Web.UI.HtmlControls.HtmlTextArea SelfContent;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=Convert.ToString(Session["UserId"]);
			UserIdText.Text=UserId;
			if(!IsPostBack)
				Bind();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles each single quote so the text fits inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null becomes an empty string.
		/// </summary>
		private static string SqlText(string s)
		{
			if(s==null)
				return "";
			return s.Replace("'","''");
		}

		public void Bind()
		{
			System.Data.OleDb.OleDbDataReader objReader=obj.GetDataReader("select * from UserMain where UserId='"+SqlText(UserId)+"'");
			// Only the first matching row is read; with no row the fields keep their markup values
			// and Logo stays unset in ViewState.
			if(objReader.Read())
			{
				UserName.Value=objReader["UserName"].ToString();
				Tel1.Value=objReader["tel1"].ToString();
				UserMail.Value=objReader["UserMail"].ToString();
				Info.Value=objReader["Info"].ToString();
				JingYing.Value=objReader["JingYing"].ToString();
				ZjName.Value=objReader["ZjName"].ToString();
				Address.Value=objReader["Address"].ToString();
				SelfTitle.Value=objReader["SelfTitle"].ToString();
				SelfContent.Value=objReader["SelfContent"].ToString();
				ViewState["Logo"]=objReader["Logo"].ToString();
			}
			objReader.Close();

			// An empty Logo falls back to UpLoad/logo.gif under Tool.Path().
			if(Convert.ToString(ViewState["Logo"])!=null && Convert.ToString(ViewState["Logo"])!="")
				Image1.ImageUrl=Tool.Path()+"/UpLoad/"+Convert.ToString(ViewState["Logo"]);
			else
				Image1.ImageUrl=Tool.Path()+"/UpLoad/logo.gif";
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			string strSql="";
			// One statement rewrites every text field and sets IsFull=1, then the response carries
			// Tool.java_jump_page output aimed at the same RawUrl.
			strSql="UPDATE UserMain SET UserName='"+SqlText(UserName.Value)+"',Tel1='"+SqlText(Tel1.Value)+"',UserMail='"+SqlText(UserMail.Value)+"',Info='"+SqlText(Info.Value)+"',JingYing='"+SqlText(JingYing.Value)+"' ,ZjName='"+SqlText(ZjName.Value)+"',IsFull=1,SelfTitle='"+SqlText(SelfTitle.Value)+"',SelfContent='"+SqlText(SelfContent.Value)+"' ,Address='"+SqlText(Address.Value)+"' WHERE UserId='"+SqlText(UserId)+"'" ;
			obj.SqlFunction(strSql);
			Response.Write(Tool.java_jump_page("信息已经修改成功！",Request.RawUrl));
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string path=File1.PostedFile.FileName;
			string filename="";
			
			// The client file name only needs a dot past its first character: photo.png gives
			// index 5 and passes, while .png or a name without a dot leaves filename empty. The
			// extension itself is discarded, and every saved file is named with a yyyyMMddHHmmss
			// timestamp, then the 32 hex digits of a new GUID, then .jpg.
			int exI=path.LastIndexOf(".");
			if(exI> 0)
				filename =DateTime.Now.ToString("yyyyMMddHHmmss")+Guid.NewGuid().ToString("N")+".jpg" ;

			string strPath=Tool.Path()+"/UpLoad/"+filename;

			if(filename==null || filename=="")
				Response.Write(Tool.java_page("请选择文件!"));
			else
			{
				// The Logo update runs only after SaveAs returns.
				File1.PostedFile.SaveAs(Server.MapPath(strPath));
				string strSql="";
				strSql="UPDATE UserMain SET Logo='"+filename+"' WHERE UserId='"+SqlText(UserId)+"'" ;
				obj.SqlFunction(strSql);
				Response.Write(Tool.java_page("上传成功!"));
			}
		}





	}
}
