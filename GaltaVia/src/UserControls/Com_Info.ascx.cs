/*
 * Lets the signed-in member view and edit their UserMain profile and upload a logo image.
 * Page_Load takes the member id from Session["UserId"] on every request, so both button handlers
 * act on that member's row. Bind fills the inputs only on the first load, so values posted back
 * are kept on later requests. Button2 writes the text fields back to the row. Button1 saves an
 * uploaded file under a generated name and stores that name in the Logo column.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data.OleDb;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Com_Info 的摘要说明。
	/// </summary>
	public class Com_Info : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label UserIdText;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlTextArea Info;
		protected System.Web.UI.HtmlControls.HtmlInputText Tel1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		/// <summary>
		/// Set from the session in Page_Load before any click handler runs; a missing session value
		/// becomes an empty string.
		/// </summary>
		public string UserId="";
		protected System.Web.UI.HtmlControls.HtmlInputText ZjName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.HtmlControls.HtmlInputText JingYing;
		protected System.Web.UI.HtmlControls.HtmlInputText SelfTitle;
		protected System.Web.UI.HtmlControls.HtmlTextArea SelfContent;
		protected System.Web.UI.HtmlControls.HtmlInputText Address;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.HtmlControls.HtmlInputText UserMail;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected DataBase obj=new DataBase();

		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=Convert.ToString(Session["UserId"]);
			UserIdText.Text=UserId;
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
             Button1.Click += new System.EventHandler(this.Button1_Click);
                Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		public void Bind()
		{
			// Single quotes are doubled so the id can sit inside a quoted SQL literal; every text
			// value in this control is handled the same way.
			OleDbDataReader dr=obj.GetDataReader("select * from UserMain where UserId='"+this.UserId.Replace("'","''")+"'");
			if (dr.Read())
			{
				this.UserName.Value=dr["UserName"].ToString();
				this.Tel1.Value=dr["tel1"].ToString();
				this.UserMail.Value=dr["UserMail"].ToString();
				this.Info.Value=dr["Info"].ToString();
				this.JingYing.Value=dr["JingYing"].ToString();
				this.ZjName.Value=dr["ZjName"].ToString();
				this.Address.Value=dr["Address"].ToString();
				this.SelfTitle.Value=dr["SelfTitle"].ToString();
				this.SelfContent.Value=dr["SelfContent"].ToString();
				// The logo file name is kept in view state so later postbacks can read it without
				// another query.
				ViewState["Logo"]=dr["Logo"].ToString();
			}
			dr.Close();
			// If no row was found or the Logo column is empty, the default logo.gif in the upload
			// folder is shown instead.
			if (Convert.ToString(ViewState["Logo"])!=null&&Convert.ToString(ViewState["Logo"])!="")
				this.Image1.ImageUrl=Tool.Path()+"/UpLoad/"+Convert.ToString(ViewState["Logo"]);
			else
				Image1.ImageUrl=Tool.Path()+"/UpLoad/logo.gif";
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Besides the edited fields, the update also sets IsFull to 1.
			string str="UPDATE UserMain SET UserName='"+this.UserName.Value.Replace("'","''")+"',Tel1='"+this.Tel1.Value.Replace("'","''")+"',UserMail='"+this.UserMail.Value.Replace("'","''")+"',Info='"+this.Info.Value.Replace("'","''")+"',JingYing='"+this.JingYing.Value.Replace("'","''")+"' ,ZjName='"+this.ZjName.Value.Replace("'","''")+"',IsFull=1,SelfTitle='"+this.SelfTitle.Value.Replace("'","''")+"',SelfContent='"+this.SelfContent.Value.Replace("'","''")+"' ,Address='"+this.Address.Value.Replace("'","''")+"' WHERE UserId='"+this.UserId.Replace("'","''")+"'";
			obj.SqlFunction(str);
			// Writes a script from Tool.java_jump_page that shows the message and reloads the
			// current URL, which binds the saved values again.
			Response.Write(Tool.java_jump_page("信息已经修改成功！",Request.RawUrl));
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string imgpath=File1.PostedFile.FileName;
			string imgName="";
			// A name with no dot gives -1, and a name whose only dot is its first character gives
			// 0. In both cases imgName stays empty and the upload is treated as if no file was
			// chosen.
			int i=imgpath.LastIndexOf(".");
			
			// The stored name does not use the uploaded extension. For example, a.png posted in a
			// given second becomes that second's yyyyMMddHHmmss stamp, then 32 hex digits from a
			// new GUID, then .jpg.
			if (i>0)imgName=System.DateTime.Now.ToString("yyyyMMddHHmmss")+System.Guid.NewGuid().ToString("N")+".jpg";
			string path=Tool.Path()+"/UpLoad/"+imgName;
			if (imgName==null||imgName=="")
				Response.Write(Tool.java_page("请选择文件!"));
			else
			{
				// Server.MapPath turns the site-relative path built from Tool.Path() into a disk
				// path before the file is saved.
				File1.PostedFile.SaveAs(Server.MapPath(path));
				string str="UPDATE UserMain SET Logo='"+imgName+"' WHERE UserId='"+this.UserId.Replace("'","''")+"'";
				obj.SqlFunction(str);
				Response.Write(Tool.java_page("上传成功!"));
			}
		}

	}
}
