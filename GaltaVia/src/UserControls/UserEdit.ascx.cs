/*
 * Lets the signed-in user view and change their own UserMain record. Each request copies the
 * session user id into UserId. On the first load, Bind fills the inputs and radio buttons from
 * that row and keeps its sex value in ViewState. On a postback, Button2_Click reads the posted
 * inputs back into one UPDATE keyed by the same id. ViewState carries the sex value between the
 * two requests so it can be written back unchanged when no radio is checked.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls; 
	/// <summary>
	///		UserEdit 的摘要说明
	/// </summary>
	public class UserEdit : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label UserIdText;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlInputText UserMail;
		protected System.Web.UI.HtmlControls.HtmlInputText HomePhone;
		protected System.Web.UI.HtmlControls.HtmlInputText Mobile;
		protected System.Web.UI.HtmlControls.HtmlInputText UserQQ;
		protected System.Web.UI.HtmlControls.HtmlInputText UserMSN;
		protected System.Web.UI.HtmlControls.HtmlInputText Country;
		protected System.Web.UI.HtmlControls.HtmlInputText Province;
		protected System.Web.UI.HtmlControls.HtmlInputText City;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
		protected System.Web.UI.HtmlControls.HtmlTextArea ReMark;
		protected System.Web.UI.WebControls.Button Button2;

		protected DataBase obj = new DataBase();
		/// <summary>
		/// Holds the session user id for the current request only; Page_Load resets it each time,
		/// before Bind or Button2_Click read it.
		/// </summary>
		public string UserId="";
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			UserId=Convert.ToString((Session["UserId"]));
			UserIdText.Text=UserId;
			// Filling the inputs only on the first request keeps them from overwriting the values
			// the user posted before Button2_Click reads them.
			if (!IsPostBack)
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null becomes an empty string.
		/// </summary>
		private static string SqlText(string s)
		{
			return s==null ? "" : s.Replace("'","''");
		}
		public void Bind()
		{
			OleDbDataReader dr=obj.GetDataReader("select * from UserMain where UserId='"+SqlText(UserId)+"'");
			// With no matching row the inputs stay empty and ViewState gets no sex entry, so
			// neither radio is checked below.
			if (dr.Read())
			{
				UserName.Value=dr["UserName"].ToString();
				UserMail.Value=dr["UserMail"].ToString();
				HomePhone.Value=dr["tel1"].ToString();
				Mobile.Value=dr["tel2"].ToString();
				UserQQ.Value=dr["UserQQ"].ToString();
				UserMSN.Value=dr["UserMSN"].ToString();
				Country.Value=dr["Country"].ToString();
				Province.Value=dr["Province"].ToString();
				City.Value=dr["City"].ToString();
				ReMark.Value=dr["ReMark"].ToString();
				ViewState["sex"]=dr["sex"].ToString();
			}
			dr.Close();
			// Convert.ToString turns a missing ViewState entry into an empty string; any value
			// other than the two known ones leaves both radios unchecked.
			if (Convert.ToString(ViewState["sex"])=="男") 
			{
				Radio1.Checked=true;
			} 
			else if (Convert.ToString(ViewState["sex"])=="女") 
			{
				Radio2.Checked=true;
			} 


		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			string sex="";
			// A checked radio wins; with neither checked, the value that Bind loaded is written
			// back.
			if (Radio1.Checked==true)
				sex="男";
			else if (Radio2.Checked==true)
				sex="女";
			else
				sex=Convert.ToString(ViewState["sex"]);
			string SqlStr;
			SqlStr="UPDATE UserMain SET UserName='" +
				   SqlText(UserName.Value)+
				   "',UserMail='"+SqlText(UserMail.Value)+
				   "',tel1='"+SqlText(HomePhone.Value)+
				   "',tel2='"+SqlText(Mobile.Value)+
				   "',UserQQ='"+SqlText(UserQQ.Value)+
				   "',UserMSN='"+SqlText(UserMSN.Value)+
				   "',Country='"+SqlText(Country.Value)+
				   "',Province='"+SqlText(Province.Value)+
				   "',City='"+SqlText(City.Value)+
				   "',Sex='"+sex+
				   "',ReMark='"+SqlText(ReMark.Value)+
				   "'  WHERE UserId='"+SqlText(UserId)+"'";

			obj.SqlFunction(SqlStr);
			Response.Write(Tool.java_page("信息已经修改成功！"));

		}
	}
}
