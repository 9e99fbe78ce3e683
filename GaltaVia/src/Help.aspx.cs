/*
 * Shows one help entry from Xml\help.config under the application root. On first load, Bind reads
 * the ID query value and scans every ID element of the document that GetDoc loads for matching
 * text. It puts the text of the third child of the matching element's parent into the Content
 * label. It also stores a fixed title in ViewState["Title"] for IDs 1 to 4.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Data.SqlClient;
namespace GaltaVia
{
	/// <summary>
	/// Help 的摘要说明。
	/// </summary>
	public class Help : System.Web.UI.Page
	{
		protected string helpPath = "";
		protected DataBase obj = new DataBase();
		protected System.Web.UI.WebControls.Label Content;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// helpPath is set on every load and before Bind, because GetDoc reads it and would
			// otherwise load an empty path.
			helpPath = Request.PhysicalApplicationPath + "Xml\\help.config";
			if(!IsPostBack)
			{
				Bind();
			}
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void Bind()
		{
			string ID = Request.QueryString["ID"];
			XmlDocument doc = GetDoc();
			XmlNode node;
			try
			{
				node = null;
				foreach(XmlNode n in doc.SelectNodes("//ID"))
				{
					if(n.InnerText == ID)
					{
						node = n;
						break;
					}
				}
				// Item(2) is the third child node, counting from zero. When no ID matches, node
				// stays null, the dereference throws, and the empty catch leaves Content as it
				// was.
				this.Content.Text = node.ParentNode.ChildNodes.Item(2).InnerText;
			}
			catch{}
			
			// The title follows the raw query value whether or not an entry matched; null or any
			// value other than 1 to 4 gives an empty title.
			switch(ID)
			{
				case "1":
					this.ViewState["Title"] = "付款方式";
					
					break;
				case "2":
					this.ViewState["Title"] = "常见问题";
					
					break;
				case "3":
					this.ViewState["Title"] = "购物指南";
				
					break;
				case "4":
					this.ViewState["Title"] = "站内公告";
				
					break;
				default:
					this.ViewState["Title"] ="";
					break;
			}
		}
		public XmlDocument GetDoc()
		{
			XmlDocument doc = new XmlDocument();
			// With a null XmlResolver, Load does not fetch external entities or DTDs that the file
			// refers to.
			doc.XmlResolver = null;
			doc.Load(helpPath);
			return doc;
		}
	}
}
