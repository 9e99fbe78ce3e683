/*
 * Form control for posting a BuyInfo listing. On the first request it fills four dropdowns from
 * lookup tables ordered by Sort, each led by a blank "----" item, and pre-fills the contact boxes
 * from the UserMain row of the session user. On submit, if the page's validators pass,
 * btnSubmit_Click builds one INSERT from the selected items and text boxes. Every string goes
 * through SqlText. It stores InfoType 3, then writes a script that reloads the same URL.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Web.UI;

	/// <summary>
	///		UserQgHouse 的摘要说明。
	/// </summary>
	public class UserQgHouse : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList dropArea;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox Addr;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.DropDownList dropHouseType;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.DropDownList HuXi;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.TextBox Square;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox Price;
		protected System.Web.UI.WebControls.Label lblPrice2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.TextBox Other;
		protected System.Web.UI.WebControls.TextBox LinkMan;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.TextBox Email;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.TextBox Tel1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
		protected System.Web.UI.WebControls.TextBox Tel2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.HtmlControls.HtmlSelect dropExpire;
		protected DataBase obj=new DataBase();
		/// <summary>
		/// Refreshed from Session on every load; Convert.ToString turns a null session value into
		/// an empty string.
		/// </summary>
		public string UserId="";
		protected System.Web.UI.WebControls.DropDownList ZhuangXu;
		protected System.Web.UI.WebControls.DropDownList Wy;
		protected System.Web.UI.WebControls.DropDownList Cheng1;
		protected System.Web.UI.WebControls.DropDownList Cheng2;
		protected System.Web.UI.WebControls.TextBox JTQK;
		protected System.Web.UI.HtmlControls.HtmlSelect dropDirection;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=Convert.ToString(Session["UserId"]);
			// Binding only on the first request matters because Page_Load runs before
			// btnSubmit_Click. Rebinding on postback would reset every SelectedItem before the
			// insert reads it.
			if(!IsPostBack)
			{
				GetdropArea();
				GetdropHouseType();
				GetZhuangXu();
				GetHuXi();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string s)
		{
			// Returns "" for null and doubles each single quote, so O'Neil becomes O''Neil and
			// stays inside its quoted literal.
			return s==null?"":s.Replace("'","''");
		}
		/// <summary>
		/// 绑定常出现信息
		/// </summary>
		public void Bind()
		{
			OleDbDataReader dr=obj.GetDataReader("select * from UserMain where UserId='"+SqlText(UserId)+"'");
			// Only the first matching row is read; if there is none, the contact boxes keep their
			// markup values.
			if(dr.Read())
			{
		
				LinkMan.Text=dr["UserName"].ToString();
				Email.Text=dr["UserMail"].ToString();
				Tel1.Text=dr["Tel1"].ToString();
				Tel2.Text=dr["Tel2"].ToString();
			}
			// The reader is closed after use, whether or not a row was found.
			dr.Close();
		}
		/// <summary>
		/// 绑定区域
		/// </summary>
		public void GetdropArea()
		{
			DataSet ds=obj.GetDataSet("select * from Shi order by Sort","a");
			dropArea.DataTextField="ShiName";
			dropArea.DataValueField="ShiID";
			dropArea.DataSource=ds;
			dropArea.DataBind();
			// This runs after DataBind because DataBind replaces the item list. Index 0 is then a
			// placeholder with an empty value.
			dropArea.Items.Insert(0,new ListItem("----",""));
		}
		/// <summary>
		/// 绑定房屋类型
		/// </summary>
		public void GetdropHouseType()
		{
			DataSet ds=obj.GetDataSet("select * from fangType order by Sort","a");
			dropHouseType.DataTextField="fangTypeName";
			dropHouseType.DataValueField="fangTypeID";
			dropHouseType.DataSource=ds;
			dropHouseType.DataBind();
			dropHouseType.Items.Insert(0,new ListItem("----",""));
		}
		public void GetZhuangXu()
		{
			DataSet ds=obj.GetDataSet("select * from ZhuangXu order by Sort","a");
			ZhuangXu.DataTextField="ZhuangXuName";
			ZhuangXu.DataValueField="ZhuangXuID";
			ZhuangXu.DataSource=ds;
			ZhuangXu.DataBind();
			ZhuangXu.Items.Insert(0,new ListItem("----",""));
		}
		public void GetHuXi()
		{
			DataSet ds=obj.GetDataSet("select * from HuXi order by Sort","a");
			HuXi.DataTextField="HuXiName";
			HuXi.DataValueField="HuXiID";
			HuXi.DataSource=ds;
			HuXi.DataBind();
			HuXi.Items.Insert(0,new ListItem("----",""));
		}
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				string strSql="";
				System.Random rnd = new Random();
				// Random.Next excludes its upper bound, so Num runs from No10000 to No99998, e.g.
				// No48213.
				string Num = "No" + rnd.Next(10000,99999).ToString();
				// The area and ZhuangXu store the item text, not the ID. HuXi's value is converted
				// with Convert.ToInt32 and written unquoted, so the empty placeholder value would
				// throw. DateTime.Now is formatted with the current culture. The trailing
				// constants 1,3,1 fill IsShow, InfoType and HyType.
				strSql="INSERT INTO BuyInfo (Num,UserID,ShiName,Address,FangTypeID,ZhangXu,HuxiID,fangxiang,WuYe,Cheng1,Cheng2,"
					+"Area,Price,Content,LinkMan,InfoMail,Tel1,Tel2,AddTime,EndDay,IsShow,InfoType,HyType,JTQK) VALUES ('"+Num+"','"
					+SqlText(UserId)+"','"+SqlText(dropArea.SelectedItem.Text)+"','"+SqlText(Addr.Text)+"','"+SqlText(dropHouseType.SelectedItem.Value)
					+"','"+SqlText(ZhuangXu.SelectedItem.Text)+"',"+Convert.ToInt32(HuXi.SelectedItem.Value)+",'"+SqlText(dropDirection.Value)
					+"','"+SqlText(Wy.SelectedItem.Value)+"','"+SqlText(Cheng1.SelectedItem.Text)+"','"+SqlText(Cheng2.SelectedItem.Text)
					+"','"+SqlText(Square.Text)+"','"+SqlText(Price.Text)+"','"+SqlText(Other.Text)+"','"+SqlText(LinkMan.Text)+"','"+SqlText(Email.Text)
					+"','"+SqlText(Tel1.Text)+"','"+SqlText(Tel2.Text)+"','"+System.DateTime.Now+"','"+SqlText(dropExpire.Value)+"',1,3,1,'"+SqlText(JTQK.Text)+"')";
				//添加信息到数据库
				obj.SqlFunction(strSql);
				// Passing Request.RawUrl sends the browser back to this same page after the
				// message.
				Response.Write(Tool.java_jump_page("信息已经提交成功！",Request.RawUrl));
			}
			else
			{
				// Runs when any validator on the page fails.
				Response.Write(Tool.java_page("资料格式不正确或者不完整，请查看红色提示文字"));
			}
		}
	}
}
