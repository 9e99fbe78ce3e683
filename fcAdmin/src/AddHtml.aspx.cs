/*
 * Edits a text file under the application root in a rich text editor; the file's relative path
 * comes from the Title query string. Reads and writes both use GB2312, and both go through
 * MapPagePath, which refuses any path that resolves outside the root.
 */
namespace fc.Admin{
	using System;
	using GaltaVia;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using AspWebControl;
	using WebControlForLcy;
	using System.IO;
	using System.Text;
	using FredCK.FCKeditorV2;
	/// <summary>
	/// AddHtml 的摘要说明。
	/// </summary>
	public class AddHtml : System.Web.UI.Page
	{
        protected WebControlForLcy.ConfirmLinkButton ConfirmLinkButton1;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected string fileName="";
		protected System.Web.UI.WebControls.Label Info;
		protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// Read on every request, postbacks included, so the save handler writes to the same
			// file that was loaded.
			fileName=Request.QueryString["Title"];
            if (!IsPostBack)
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ConfirmLinkButton1.Click += new System.EventHandler(this.ConfirmLinkButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private string MapPagePath(string name)
		{
			string basePath=Path.GetFullPath(this.Page.Request.PhysicalApplicationPath);
			// The trailing separator keeps a sibling folder such as "app2" from passing the prefix
			// check for a root named "app".
			if(!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				basePath+=Path.DirectorySeparatorChar;
			// GetFullPath collapses ".." segments first, so a name like "../x.htm" ends outside
			// the root and gets a 400 response.
			string fullPath=Path.GetFullPath(basePath+name);
			if(!fullPath.StartsWith(basePath,StringComparison.OrdinalIgnoreCase))
				throw new HttpException(400,"Bad Request");
			return fullPath;
		}

		public void Bind()
		{
			string strPath=MapPagePath(fileName);				
			StreamReader sr=new StreamReader(strPath,System.Text.Encoding.GetEncoding("GB2312"));
			string strLine=sr.ReadToEnd();
            FCKeditor1.Value=strLine;
			sr.Close();		
		
		}
	
		private void ConfirmLinkButton1_Click(object sender, System.EventArgs e)
		{
            // The editor value is HTML-decoded before writing, and the writer replaces the file's
            // contents instead of appending.
            string strText = Server.HtmlDecode(FCKeditor1.Value);
			string strPath=MapPagePath(fileName);			
			StreamWriter sw=new StreamWriter(strPath,false,System.Text.Encoding.GetEncoding("GB2312"));			
			sw.Write(strText);
			sw.Close();
			Response.Write("<script>alert('操作成功')</script>");
			Bind();
		}
	}
}
