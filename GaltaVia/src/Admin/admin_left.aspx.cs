/*
 * Ends the admin side-menu page's response unless Tool.IsMyPage returns true. The check in
 * Page_Load only runs because InitializeComponent attaches it to Load during OnInit, before
 * base.OnInit.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaVia.Admin
{
	public class admin_left :Page
	{
		protected Label ip;

		private void Page_Load(object sender, EventArgs e)
		{
			if(!Tool.IsMyPage()) Response.End();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
