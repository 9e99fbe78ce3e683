/*
 * Static helpers shared by the pages: alert scripts with the message and URL escaped for a
 * single-quoted JavaScript string, truncation, plain text to HTML, date formatting, the
 * application root path, an all-digits test, an MD5 hex digest and a check that the referring page
 * is on the same host.
 */
using System;
using System.Text;
using System.Web;

namespace GaltaVia
{
	/// <summary>
	/// Tool 的摘要说明：页面共用的小工具（提示脚本、文本格式、路径、MD5、来源检查）。
	/// </summary>
	public class Tool
	{
		/// <summary>
		/// The private constructor keeps the class static-only.
		/// </summary>
		private Tool()
		{
		}

		//提示信息
		public static string java_page(string msg)
		{
			return "<script language=\"javascript\">alert('" + JsText(msg) + "');</script>";
		}

		//提示信息后转到 url
		public static string java_jump_page(string msg, string url)
		{
			return "<script language=\"javascript\">alert('" + JsText(msg) + "');window.location.href='" + JsText(url) + "';</script>";
		}

		//提示信息后关闭窗口
		public static string java_close_page(string msg)
		{
			return "<script language=\"javascript\">alert('" + JsText(msg) + "');window.close();</script>";
		}

		private static string JsText(string s)
		{
			// Backslashes are doubled first so the backslashes added after them are not doubled
			// again; "</" becomes "<\/" so a "</script>" inside the text cannot end the script
			// block. Example: "it's\nok" becomes "it\'s\nok" with a literal backslash-n.
			return Convert.ToString(s).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n").Replace("</", "<\\/");
		}

		//截取 n 个字符显示
		public static string GetStringFormat(string s, int n)
		{
			s = Convert.ToString(s);
			// Example: ("abcdef", 4) gives "abcd…"; a string of length n or shorter is returned
			// unchanged.
			return s.Length > n ? s.Substring(0, n) + "…" : s;
		}

		//文本转为 HTML，保留换行
		public static string TextToHtml(string s)
		{
			// Encoding comes first so the inserted <br> is not escaped; "\r\n" is folded to "\n"
			// first so it yields one <br>, not two. Example: "a  b\r\nc" becomes "a&nbsp; b<br>c".
			return HttpUtility.HtmlEncode(Convert.ToString(s)).Replace("\r\n", "\n").Replace("\n", "<br>").Replace("  ", "&nbsp; ");
		}

		//格式化日期：4 为日期和时间，其他为日期
		public static string GetDate(string s, int mode)
		{
			DateTime d;
			// Text that does not parse under the current culture is returned as it was given.
			if (!DateTime.TryParse(s, out d))
				return s;
			return d.ToString(mode == 4 ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd");
		}

		//应用程序的虚拟根目录，不带末尾的 /
		public static string Path()
		{
			// For a site at the root, ApplicationPath "/" becomes "", so callers can prepend it to
			// paths that begin with "/".
			return HttpContext.Current.Request.ApplicationPath.TrimEnd('/');
		}

		//是否全是数字
		public static bool bolIsNum(string s)
		{
			// Only ASCII 0 to 9 count: "-1", "1.5" and " 1" are false. A true result says nothing
			// of size, so a long string can still overflow int.Parse.
			if (s == null || s.Length == 0)
				return false;
			foreach (char c in s)
				if (c < '0' || c > '9')
					return false;
			return true;
		}

		//MD5，十六进制
		public static string MD5(string s)
		{
			// The digest is of the UTF-8 bytes; each of the 16 bytes becomes two lowercase hex
			// digits, 32 characters in all.
			byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}

		//来源是否本站：只有 Referer 来自别的主机时为 false
		public static bool IsMyPage()
		{
			Uri referrer = HttpContext.Current.Request.UrlReferrer;
			// A request with no Referer counts as from this site; hosts are compared ignoring
			// case, and scheme and port are not compared.
			return referrer == null || string.Compare(referrer.Host, HttpContext.Current.Request.Url.Host, true) == 0;
		}
	}
}
