/*
 * Rewrites a friendly path to ShowVip, ShowNews or ShowHouse when each request begins, by reducing
 * the path to its lowercased last segment without .aspx. The three tests are independent, so when
 * several match, the last RewritePath call wins.
 */
using System;
using System.Web;
using System.IO;

namespace GaltaVia
{
	/// <summary>
	/// UrlRewrite 的摘要说明。
	/// </summary>
	public class UrlRewrite:IHttpModule
	{

		public void Init(HttpApplication context)
		{
			context.BeginRequest +=new EventHandler(context_BeginRequest);
		}

		public void Dispose()
		{
		}

		private void context_BeginRequest(object sender,EventArgs e)
		{
			HttpContext ctx=((HttpApplication)sender).Context;

			String path = ctx.Request.Path.ToLower().Trim();
			// For /dir/News_12.aspx the segment is news_12, which the news branch strips to 12,
			// giving ShowNews.aspx?NewsID=12.
			String strParm = path.Substring(path.LastIndexOf("/") + 1);
			strParm=strParm.Replace(".aspx","");
			//*******************编号*******************
			if(Tool.bolIsNum(strParm))
			{
				String strURL = "ShowVip.aspx?num=" + strParm;
				ctx.RewritePath(strURL);
			}
			//新闻
			if(path.IndexOf("news_") > -1)
			{
				strParm=strParm.Replace("news_","");
				strParm=strParm.Replace(".aspx","");
				String strURL = "ShowNews.aspx?NewsID=" + strParm;
				ctx.RewritePath(strURL);
			}

			//信息-房产
			if(path.IndexOf("house_") > -1)
			{
				strParm=strParm.Replace("house_","");
				strParm=strParm.Replace(".aspx","");
				String strURL = "ShowHouse.aspx?InfoID=" + strParm;
				ctx.RewritePath(strURL);
			}
		}
	}
}
