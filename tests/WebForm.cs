using System.Net;
using System.Text.RegularExpressions;

namespace GaltaVia.Tests;

// A browser for WebForms pages: keeps cookies, sends the page's hidden fields back with each
// post, sets __EVENTTARGET for link buttons and pagers, and sends the page as the Referer.
public sealed class WebForm
{
	readonly HttpClient http;
	readonly string site;
	public string Html = "";
	public string Url = "";

	public WebForm(Site s)
	{
		site = s.Base;
		http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true });
	}

	// Opens a page; referer, when given, is sent as the Referer (some pages read it).
	public string Get(string path, string referer = null)
	{
		var req = new HttpRequestMessage(HttpMethod.Get, site + path);
		if (referer != null) req.Headers.Referrer = new Uri(site + referer);
		var r = http.SendAsync(req).Result;
		Url = r.RequestMessage.RequestUri.ToString();
		return Html = r.Content.ReadAsStringAsync().Result;
	}

	public Dictionary<string, string> Hidden()
	{
		var d = new Dictionary<string, string>();
		foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			d[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(m.Groups[2].Value);
		return d;
	}

	// Posts the current page back: fields by control name, and an event target for link buttons.
	public string Post(Dictionary<string, string> fields, string target = "", string argument = "", (string name, string file, byte[] data)? upload = null)
	{
		var d = Hidden();
		d["__EVENTTARGET"] = target;
		d["__EVENTARGUMENT"] = argument;
		foreach (var f in fields) d[f.Key] = f.Value;
		HttpContent body;
		if (upload == null)
			body = new FormUrlEncodedContent(d);
		else
		{
			var multi = new MultipartFormDataContent();
			foreach (var f in d) multi.Add(new StringContent(f.Value), f.Key);
			multi.Add(new ByteArrayContent(upload.Value.data), upload.Value.name, upload.Value.file);
			body = multi;
		}
		var req = new HttpRequestMessage(HttpMethod.Post, Url) { Content = body };
		req.Headers.Referrer = new Uri(Url);
		var r = http.SendAsync(req).Result;
		Url = r.RequestMessage.RequestUri.ToString();
		return Html = r.Content.ReadAsStringAsync().Result;
	}

	// The page as a reader sees it: no tags, scripts or hidden fields, white space folded.
	public string Text => Regex.Replace(Regex.Replace(Regex.Replace(Html, "(?s)<script.*?</script>|<input type=\"hidden\"[^>]*>", ""), "<[^>]+>", " "), "\\s+", " ");

	public string Find(string pattern) => Regex.Match(Html, pattern).Groups[1].Value;
}
