/*
 * Shows one BuyInfo listing chosen by the InfoID query parameter. Bind copies the row's text
 * columns into labels and keeps the coded columns (HyType, HuxiID, FangTypeID, UserID, InfoType)
 * in ViewState. After closing the reader it turns those codes into display text. GetInfoType
 * describes who posted the listing and calls GetVip for agency posts, while GetHuxi and
 * GetFangType look up names in their own tables, each opening and closing its own reader. This
 * work runs only on the first request.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebControlForLcy;
namespace GaltaVia
{
	/// <summary>
	/// WebForm3 的摘要说明。
	/// </summary>
	public class ShowHouse : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Address;
		protected System.Web.UI.WebControls.Label FangType;
		protected System.Web.UI.WebControls.Label Huxi;
		protected System.Web.UI.WebControls.Label AddTime;
		protected System.Web.UI.WebControls.Label ShiName;
		protected System.Web.UI.WebControls.Label EndDay;
		protected System.Web.UI.WebControls.Label Content;
		protected System.Web.UI.WebControls.Label Price;
		protected System.Web.UI.WebControls.Label LinkMan;
		protected System.Web.UI.WebControls.Label Tel1;
		protected System.Web.UI.WebControls.Label Tel2;
		protected System.Web.UI.WebControls.Label InfoMail;
		protected System.Web.UI.WebControls.Label ZhangXu;
		protected System.Web.UI.WebControls.Label FangXiang;
		protected System.Web.UI.WebControls.Label Area;
		protected System.Web.UI.WebControls.Label InfoType;
		protected System.Web.UI.WebControls.Label Cheng1;
		protected System.Web.UI.WebControls.Label Cheng2;
		protected System.Web.UI.WebControls.LinkButton Fav;
		protected System.Web.UI.WebControls.LinkButton Jb;
		protected System.Web.UI.WebControls.LinkButton Tj;
		protected System.Web.UI.WebControls.Label JTQK;
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.Label JieType;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{		
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region 读取数据
		public void Bind()
		{
			if(Request.QueryString["InfoID"]!=null)
			{
				// Without the InfoID parameter nothing is bound, and a non-numeric InfoID makes
				// Convert.ToInt32 throw.
				string	SQL=@"select * from BuyInfo where InfoID="+Convert.ToInt32(Request.QueryString["InfoID"])+"";
				OleDbDataReader dr=obj.GetDataReader(SQL);
				if(dr.Read())
				{
					Address.Text=HttpUtility.HtmlEncode(dr["Address"].ToString());
					AddTime.Text=dr["AddTime"].ToString();
					ShiName.Text=dr["ShiName"].ToString();
					Area.Text=dr["Area"].ToString();
					Cheng1.Text=dr["Cheng1"].ToString();
					Cheng2.Text=dr["Cheng2"].ToString();
					Tel1.Text=dr["Tel1"].ToString();
					Tel2.Text=dr["Tel2"].ToString();
					InfoMail.Text=dr["InfoMail"].ToString();
					ZhangXu.Text=dr["ZhangXu"].ToString();
					FangXiang.Text=dr["FangXiang"].ToString();
					Price.Text=dr["Price"].ToString();
					EndDay.Text=dr["EndDay"].ToString();
					Content.Text=dr["Content"].ToString();
					LinkMan.Text=dr["LinkMan"].ToString();
					JTQK.Text=dr["JTQK"].ToString();
				
					
					// The codes are kept in ViewState so they outlive the reader, which is closed
					// before the lookups below open readers of their own.
					ViewState["HyType"]=dr["HyType"].ToString();
					ViewState["HuxiID"]=dr["HuxiID"].ToString();
					ViewState["FangTypeID"]=dr["FangTypeID"].ToString();
					ViewState["UserID"]=dr["UserID"].ToString();
					ViewState["InfoType"]=dr["InfoType"].ToString();
				}
				dr.Close();
				// If no row was found, the ViewState entries are empty: HyType is not "1", so
				// GetVip runs with an empty UserID, and both IDs convert to 0 for their lookups.
				InfoType.Text=GetInfoType(Convert.ToString(ViewState["HyType"]),Convert.ToString(ViewState["UserID"]));
				Huxi.Text=GetHuxi(Convert.ToInt32(ViewState["HuxiID"]));
				FangType.Text=GetFangType(Convert.ToInt32(ViewState["FangTypeID"]));
				// Rent types 1 and 3 show a monthly unit; every other value, including the empty
				// one left when no row was read, shows ten-thousand yuan.
				switch(Convert.ToString(ViewState["InfoType"]))
				{
					case "1":
						JieType.Text="元/月";
						break;
					case "3":
						JieType.Text="元/月";
						break;
					default:
						JieType.Text="万元";
						break;
				}
			}
		}
		//得到信息类型
		public string GetInfoType(string HyType,string UserID)
		{
			string str="";
			// Only HyType "1" counts as a private poster; any other value, including an empty one,
			// is treated as an agency and described by GetVip.
			if(HyType=="1")
			{
				//个人信息
				str="本信息由个人<img border=0 src=images/User.ico  width=16 height=16 >提供";
			}
			else
			{
				//中介机构信息
				str=GetVip(UserID);
			}
			return str;
		}
		public string GetVip(string UserID)
		{
			string str="";
			int IsVip=0;
			string Num="";
			
			// Appending "" turns a null UserID into an empty string before single quotes are
			// doubled.
			string	strSQL="select * from UserMain where UserID='"+(UserID+"").Replace("'","''")+"'";
			
			OleDbDataReader dr=obj.GetDataReader(strSQL);
			
			if(dr.Read())
			{
				
				IsVip=Convert.ToInt32(dr["IsVip"].ToString());
				Num=dr["Num"].ToString();
			}
			dr.Close();
			
			
			// IsVip 0 or -1, or no matching user (IsVip then stays 0), gives the uncertified text.
			// Any other value gives the certified text with a link to the page named after the
			// member's Num, so Num "123" links to 123.aspx.
			if(IsVip==0||IsVip==-1)
			{
				str="本信息由中介<img border=0 src=images/best.gif width=16 height=16 >提供,该中介没有通过诚信认证";
			}
			else
			{
				str="本信息由诚证<img border=0 src=images/best.gif  width=16 height=16 >中介提供,该中介已经经过了诚信认证<img border=0 src=images/star.gif  ><img border=0 src=images/star.gif  ><img border=0 src=images/star.gif  ><img border=0 src=images/star.gif  ><img border=0 src=images/star.gif  >。<br>&nbsp;&nbsp; 您可以通过该中介的吉祥号码<a  href="+Num+".aspx target=_blank><font color=red size=3>"+Num+"</font></a>来查看详细情况";
			}
			return str;
		}
		public string GetHuxi(int HuxiID)
		{
			string str="";
			
			string	strSQL="select * from Huxi where HuxiID="+HuxiID+"";
            
			OleDbDataReader dr=obj.GetDataReader(strSQL);
			
			// An unmatched HuxiID, such as 0, gives an empty name.
			if(dr.Read())
			{
				str=dr["HuxiName"].ToString();
			}
			dr.Close();
			
			return str;
		}
		public string GetFangType(int FangTypeID)
		{
			string str="";
			
			string	strSQL="select * from FangType where FangTypeID="+FangTypeID+"";
            
			OleDbDataReader dr=obj.GetDataReader(strSQL);
			
			// As in GetHuxi, no matching row gives an empty string.
			if(dr.Read())
			{
				str=dr["FangTypeName"].ToString();
			}
			dr.Close();
			
			return str;
		}
		#endregion
	}
}
