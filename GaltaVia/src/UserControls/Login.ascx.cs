/*
 * Switches between a login form (Panel1) and a member panel (Panel2). Page_Load runs IsLogin on
 * every request, and IsLogin asks BLL whether the visitor is logged in, picks member-type links
 * from Session["HyType"] and flags unread Megs rows. ImageButton1_Click checks the typed
 * credentials through BLL and then calls IsLogin again.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	/// <summary> Login 的摘要说明。 </summary>
	public class Login : System.Web.UI.UserControl
	{
		protected DataBase obj= new DataBase();
		
	 
		#region 事件处理
		/// <summary>页加载</summary>
		private void Page_Load(object sender, EventArgs e)
		{ IsLogin();}

		/// <summary>页初始化</summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		/// 初始化设计器
		/// </summary>
		private void InitializeComponent()
		{    this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion 

		#region 自定义方法
    /// <summary>
    /// IsLogin is called from Page_Load and again after a successful click, so the panels and
    /// labels must come out right from session state alone.
    /// </summary>
    public void IsLogin(){
		  BLL bll=new BLL();
		  if(bll.IsLogin()){
			Panel1.Visible=false;
			Panel2.Visible=true;
			string link="";
			  // HyType 1, 2 and 3 each pick a member page and label text. Any other value leaves
			  // link empty and the labels untouched.
			  if(Convert.ToString(Session["HyType"])=="1")
			  {
				LoginText.Text="<A href=User.aspx><IMG height=20  src=images/server.gif width=81 border=0></A> ";
				InfoType.Text="个人会员";
				link="User.aspx";
			  }
			  else if(Convert.ToString(Session["HyType"])=="2")
			  {
				LoginText.Text="<A href=Agency.aspx><IMG height=20  src=images/server.gif width=81 border=0></A> ";
				InfoType.Text="中介会员";
				link="Agency.aspx";
			  }
			  else if(Convert.ToString(Session["HyType"])=="3")
			  {
				LoginText.Text="<A href=Com.aspx><IMG height=20  src=images/server.gif width=81 border=0></A> ";
				InfoType.Text="企业会员";
				link="Com.aspx"; 
			  }
			  // Quotes in the session user id are doubled before it is put into the query text, so
			  // O'Neil becomes O''Neil. The mail icon appears only when at least one row with
			  // IsRead=0 exists for that user.
			  if(obj.IsExist("select * from Megs where UserId='"+Convert.ToString(Session["UserId"]).Replace("'","''")+"' and IsRead=0"))
				Meg.Text="<a href="+link+"?p=MyMegs><img  width=20 height=18 src=images/mail/mail.gif  align=absmiddle border=0></a><embed width=0 height=0 src=images/mail/sms.mid align=absmiddle>";
		  }
		  else
		  {
			// When the visitor is not logged in, only the login form is shown.
			Panel1.Visible=true;
			Panel2.Visible=false;
		  }
      }
		#endregion

		/// <summary>
		/// These markup controls are declared after the methods; their position in the class has no
		/// effect.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputText UserIdText;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.HtmlControls.HtmlInputText PassWord;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.TextBox UserName;
		protected System.Web.UI.WebControls.TextBox Pwd;
		protected System.Web.UI.WebControls.Label LoginText;
		protected System.Web.UI.WebControls.Label InfoType;
		protected System.Web.UI.WebControls.Label Meg;

		/// <summary>
		/// The Load event runs IsLogin before this handler, so IsLogin is called again here to show
		/// the member panel on the same response.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Both inputs have single quotes doubled, which keeps the string literals closed in
			// the right place in the SQL text.
			string cmdText="select * from UserMain where UserId='"+UserName.Text.Replace("'","''")+"' and UserPassword='"+Pwd.Text.Replace("'","''")+"'";
		    BLL bll=new BLL();
		    if (bll.Login(cmdText))
		    {
		      bll.Login(cmdText);
		      // The login time is updated for the id held in Session["UserId"], not for the text
		      // typed into UserName.
		      bll.UpdateLoginTime(Convert.ToString(Session["UserId"]));
		      IsLogin();
		    }
		    else
		    {
		      // A failed check sends the browser to Login.aspx, and that ends this response.
		      Response.Redirect("Login.aspx");
		    }
		}
	}
}
