using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Web;

namespace SelraTra
{
	/// <summary>
	/// Fetches the call log of a subscriber from Renrenia's web site.
	/// </summary>
	public class RenreniaGrabber
	{
		private const string mLoginURL = "http://www.renrenia.no/minside/logginn";
		private const string mCallsURL = "http://www.renrenia.no/minside/samtaler?nummer={0}";
		internal const string mPricesURL = "http://www.renrenia.no/priser";

		private string mUserName;
		private string mPassword;
		private string mPhoneNo;
		/// <summary>
		/// Holds the session cookie from login(), sent with the call log request.
		/// </summary>
		private System.Net.CookieContainer mCookies = new System.Net.CookieContainer();


		public RenreniaGrabber(string userName, string password, string phoneNo)
		{
			mUserName = userName;
			mPassword = password;
			mPhoneNo = phoneNo;
		}


		/// <summary>
		/// Fetches a page of the site, posting postData when it is given, and returns the cells of
		/// each table row of the class rowClass, one row a line.
		/// </summary>
		internal static ArrayList getRows(string url, string postData, System.Net.CookieContainer cookies, string rowClass)
		{
			System.Text.Encoding encode = System.Text.Encoding.GetEncoding("iso-8859-1");
			System.Net.HttpWebRequest hwr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
			hwr.Timeout = 20000;
			hwr.CookieContainer = cookies;
			hwr.UserAgent = "Mozilla/5.001 (windows; U; NT4.0; en-us) Gecko/25250101";

			if (postData != null)
			{
				byte[] data = encode.GetBytes(postData);
				hwr.Method = "POST";
				hwr.ContentType = "application/x-www-form-urlencoded";
				hwr.ContentLength = data.Length;
				Stream requestStream = hwr.GetRequestStream();
				requestStream.Write(data, 0, data.Length);
				requestStream.Close();
			}

			System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)hwr.GetResponse();
			StreamReader reader = new StreamReader(resp.GetResponseStream(), encode);
			ArrayList rows = new ArrayList();
			string marker = "<tr class=\"" + rowClass + "\"><td>";

			for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
			{
				int start = line.IndexOf(marker);

				if (start != -1)
				{
					line = line.Substring(start + marker.Length);
					rows.Add(line.Substring(0, line.LastIndexOf("</td>")).Split(new string[] {"</td><td>"}, StringSplitOptions.None));
				}
			}

			reader.Close();
			resp.Close();
			return rows;
		}


		/// <summary>
		/// Reads a date of the site, "dd.MM.yyyy" with or without "HH:mm:ss"; an empty cell gives empty.
		/// </summary>
		internal static DateTime parseDate(string text, DateTime empty)
		{
			if (text.Trim().Length == 0)
				return empty;

			return DateTime.ParseExact(text.Trim(), new string[] {"dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy"},
				CultureInfo.InvariantCulture, DateTimeStyles.None);
		}


		/// <summary>
		/// Logs in with the user name and password.
		/// </summary>
		/// <returns>True when the site accepted them and gave a session.</returns>
		public bool login()
		{
			System.Text.Encoding encode = System.Text.Encoding.GetEncoding("iso-8859-1");

			try
			{
				getRows(mLoginURL, "brukernavn=" + HttpUtility.UrlEncode(mUserName, encode) +
					"&passord=" + HttpUtility.UrlEncode(mPassword, encode), mCookies, "");
				return mCookies.GetCookies(new Uri(mLoginURL))["sesjon"] != null;
			}
			catch (Exception)
			{
				return false;
			}
		}


		/// <summary>
		/// Fetches the call log of the phone number. A failed fetch gives the calls read so far.
		/// </summary>
		public Calls getCalls()
		{
			ArrayList incoming = new ArrayList();
			ArrayList outgoing = new ArrayList();
			ArrayList lost = new ArrayList();

			try
			{
				// Each row: type (I incoming, U outgoing, T lost), from, to, beginning, end.
				foreach (string[] cells in getRows(string.Format(mCallsURL, HttpUtility.UrlEncode(mPhoneNo)), null, mCookies, "samtale"))
				{
					Call call = new Call();
					call.mFrom = cells[1];
					call.mTo = cells[2];
					call.mBeginning = parseDate(cells[3], DateTime.MinValue);
					call.mEnd = parseDate(cells[4], DateTime.MaxValue);
					(cells[0] == "I" ? incoming : cells[0] == "U" ? outgoing : lost).Add(call);
				}
			}
			catch (Exception) {}

			Calls calls = new Calls();
			calls.mIncomingCalls = (Call[])incoming.ToArray(typeof(Call));
			calls.mOutgoingCalls = (Call[])outgoing.ToArray(typeof(Call));
			calls.mLostCalls = (Call[])lost.ToArray(typeof(Call));
			return calls;
		}
	}
}
