// Stand-in for the web sites that SelraTra reaches and that can't be reached here: Renrenia's login,
// call log and price list, and the two phone directories. It is the program's HTTP proxy: each
// request comes with its absolute URL, and the host picks the site. Pages are made from the plain
// text files in data/.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class Sites
{
	private static Encoding mEncoding = Encoding.GetEncoding("iso-8859-1");
	private static string mData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
	/// <summary>
	/// Session cookie values of each site, each with the phone numbers it may see.
	/// </summary>
	private static Hashtable mSessions = Hashtable.Synchronized(new Hashtable());

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		start(port);
		Console.WriteLine("Stand-in sites: HTTP proxy on port " + port);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Starts serving on the port, on a thread of its own.
	/// </summary>
	public static HttpListener start(int port)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://*:" + port + "/");
		listener.Start();
		Thread thread = new Thread(delegate()
		{
			while (listener.IsListening)
			{
				try { serve(listener.GetContext()); }
				catch (Exception) {}
			}
		});
		thread.IsBackground = true;
		thread.Start();
		return listener;
	}

	/// <summary>
	/// The rows of a data file, fields split at ';', comment lines left out.
	/// </summary>
	private static ArrayList rows(string file)
	{
		ArrayList rows = new ArrayList();
		foreach (string line in File.ReadAllLines(Path.Combine(mData, file), Encoding.UTF8))
			if (line.Trim().Length != 0 && !line.StartsWith("#"))
				rows.Add(line.Split(';'));
		return rows;
	}

	/// <summary>
	/// Norwegian letters and other non-ASCII characters as numeric entities.
	/// </summary>
	private static string encode(string text)
	{
		StringBuilder result = new StringBuilder();
		foreach (char c in text)
			result.Append(c < 128 ? c.ToString() : "&#" + (int)c + ";");
		return result.ToString();
	}

	/// <summary>
	/// A session cookie value for the numbers, set on the response.
	/// </summary>
	private static void newSession(HttpListenerResponse response, string name, string numbers)
	{
		string session = Guid.NewGuid().ToString("N");
		mSessions[name + "=" + session] = " " + numbers + " ";
		response.Headers.Add("Set-Cookie", name + "=" + session + "; path=/");
	}

	/// <summary>
	/// The numbers the request's session cookie may see, or null without a valid session.
	/// </summary>
	private static string session(HttpListenerRequest request, string name)
	{
		Cookie cookie = request.Cookies[name];
		return cookie == null ? null : (string)mSessions[name + "=" + cookie.Value];
	}

	private static void serve(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		HttpListenerResponse response = context.Response;
		string site = request.Url.Host + request.Url.AbsolutePath;
		string query = request.QueryString["nummer"] ?? request.QueryString["tel"] ?? request.QueryString["search"] ?? "";
		StringBuilder page = new StringBuilder("<html><body>\n");

		if (site == "www.renrenia.no/minside/logginn")
		{
			string form = new StreamReader(request.InputStream, mEncoding).ReadToEnd();
			System.Collections.Specialized.NameValueCollection fields = HttpUtility.ParseQueryString(form, mEncoding);
			string numbers = null;
			// Each account: user name, password, its phone numbers.
			foreach (string[] account in rows("accounts.txt"))
				if (account[0] == fields["brukernavn"] && account[1] == fields["passord"])
					numbers = account[2];
			if (numbers != null)
				newSession(response, "sesjon", numbers);
			page.Append(numbers != null ? "<p>Velkommen til Min side.</p>\n" : "<p>Feil brukernavn eller passord.</p>\n");
		}
		else if (site == "www.renrenia.no/minside/samtaler")
		{
			string numbers = session(request, "sesjon");
			if (numbers == null || query.Length == 0 || numbers.IndexOf(" " + query + " ") == -1)
				page.Append("<p>Du er ikke logget inn.</p>\n");
			else
			{
				page.Append("<table>\n");
				// Each call: phone number, type, from, to, beginning, end; a beginning or end of
				// "-N HH:mm:ss" is N days before today.
				foreach (string[] call in rows("calls.txt"))
				{
					for (int i = 4; i < 6; i++)
						if (call[i].StartsWith("-"))
							call[i] = DateTime.Today.AddDays(-int.Parse(call[i].Substring(1, call[i].IndexOf(' ') - 1)))
								.ToString("dd.MM.yyyy") + call[i].Substring(call[i].IndexOf(' '));
					if (call[0] == query)
						page.Append("<tr class=\"samtale\"><td>" + string.Join("</td><td>", call, 1, 5) + "</td></tr>\n");
				}
				page.Append("</table>\n");
			}
		}
		else if (site == "www.renrenia.no/priser")
		{
			page.Append("<table>\n");
			// Each price: the fields of SelraTra's Price constructor.
			foreach (string[] price in rows("prices.txt"))
				page.Append("<tr class=\"pris\"><td>" + string.Join("</td><td>", price) + "</td></tr>\n");
			page.Append("</table>\n");
		}
		else if (site == "www.gulesider.no/gsi/numberSearch.do" || site == "www.tlfnorge.no/cgi-bin/askgeorge/NO/www.pl")
		{
			bool guleSider = request.Url.Host == "www.gulesider.no";
			string cookieName = guleSider ? "GSSESSION" : "ASKGEORGE";
			// The first visit, with no number, opens a session; lookups need it.
			if (query.Length == 0)
				newSession(response, cookieName, "");
			else if (session(request, cookieName) != null)
				lookUp(page, query, guleSider);
		}
		else
			response.StatusCode = 404;

		page.Append("</body></html>\n");
		byte[] bytes = mEncoding.GetBytes(page.ToString());
		response.ContentType = "text/html; charset=iso-8859-1";
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
		response.Close();
	}

	/// <summary>
	/// A directory's result for the number, in the layout of that directory's page.
	/// </summary>
	private static void lookUp(StringBuilder page, string number, bool guleSider)
	{
		// Each entry: directory (gulesider, tlfnorge or both), number, name, address, postal code, city.
		foreach (string[] entry in rows("directory.txt"))
		{
			if (entry[1] != number || (entry[0] != "both" && entry[0] != (guleSider ? "gulesider" : "tlfnorge")))
				continue;
			string location = encode((entry[3].Length != 0 ? entry[3] + ", " : "") + entry[4] + " " + entry[5]);
			if (guleSider)
			{
				page.Append("<div class=\"treff\">\n<a title=\"Infoside\" href=\"/gsi/info.do?tel=" + number + "\">" +
					encode(entry[2]) + "</a>\n<br>\n<span class=\"flAdresse\">" + location + "\n</span>\n</div>\n");
			}
			else
			{
				page.Append("<TABLE>\n<TR><TD>1 hit</TD></TR>\n<TR>\n<TD>\n<TABLE>\n<TR>\n<TD>" + encode(entry[2]) + "</TD>\n");
				for (int i = 0; i < 10; i++)
					page.Append(i == 5 ? "<TD>Tlf. " + number + "</TD>\n" : "<!-- -->\n");
				page.Append("<TD>" + location + "</TD>\n</TR>\n</TABLE>\n</TD>\n</TR>\n</TABLE>\n");
			}
			return;
		}
		page.Append("<p>Ingen treff</p>\n");
	}
}
