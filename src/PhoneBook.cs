using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace SelraTra
{
	/// <summary>
	/// Hanldes and stores phone book entries, with name, address etc.
	/// </summary>
	public class PhoneBook
	{
		/// <summary>
		/// Holds the entries only for XML: XmlSerializer cannot write a Hashtable, so preSerialize
		/// fills this array and postDeserialize turns it back into mPhoneBook and clears it.
		/// </summary>
		public PhoneBookEntry[] mPhoneBookEntries = null;

		/// <summary>
		/// Keyed by phone number string, each value a PhoneBookEntry. This is the working form, and
		/// it is left out of the XML.
		/// </summary>
		[XmlIgnore] public Hashtable mPhoneBook = new Hashtable();


		/// <summary>
		/// Markers searched for line by line in the result pages. The lookups then find fields at
		/// fixed line offsets after them, so they depend on the page layout.
		/// </summary>
		private string mGSAddressFoundString = "<!-- RESULT ITEM START -->";
		private string mGSLinkFoundString = "<a title=\"Infoside\"";
		private string mGSLinkAddressFoundString = "<span class=\"flAdresse\">";
		private string mCoolAddressFoundString1 = "hit</TD></TR>";
		private string mCoolAddressFoundString2 = "hits</TD></TR>";
		private string mCoolLoginURL = "http://www.tlfnorge.no/cgi-bin/askgeorge/NO/www.pl?search=";
		private string mGSLoginURL = "http://www.gulesider.no/gsi/numberSearch.do?drill=&spraak=1&tel=";
		/// <summary>
		/// Filled by the login requests and added to each lookup request. If a login throws, the
		/// earlier value stays; while it is null, the lookups go without cookies.
		/// </summary>
		private System.Net.CookieCollection mCoolCookies = null;
		private System.Net.CookieCollection mGSCookies = null;


		/// <summary>
		/// Default contructor.
		/// </summary>
		public PhoneBook()
		{
		}


		/// <summary>
		/// Fix a number that is wrapped in a script tag, by taking the text between the first '>' and the last '&lt;'.
		/// </summary>
		/// <param name="number">The number to fix.</param>
		/// <returns>A fixed number.</returns>
		internal static string fixJavaScriptNumber(string number)
		{
			// Returns the input unchanged unless a '>' comes before a later '<' with text between
			// them. Example: "<b>12345678</b>" gives "12345678".
			int i = number.IndexOf(">");
			int j = number.LastIndexOf("<");

			if ((i == -1) || (j == -1) || (i > j) || ((j - i - 1) <= 0))
				return number;

			return number.Substring(i + 1, j - i - 1);
		}


		/// <summary>
		/// Fix the keys in the phonebook containing script tags.
		/// </summary>
		public void fixJavaScriptNumbers()
		{
			// Builds a new table instead of re-keying in place, because a Hashtable cannot change
			// while it is enumerated. When two keys clean to the same number, the one met first is
			// kept and the other is dropped; the Hashtable order is unspecified.
			Hashtable newPhoneBook = new Hashtable();
			string newPhoneNumber;
			PhoneBookEntry newEntry;

			foreach (DictionaryEntry entry in mPhoneBook)
			{
				newPhoneNumber = fixJavaScriptNumber((string)entry.Key);
				newEntry = (PhoneBookEntry)entry.Value;
				// The entry is changed in place, so its stored number matches its new key.
				newEntry.mPhoneNumber = fixJavaScriptNumber(newEntry.mPhoneNumber);

				if (newPhoneBook[newPhoneNumber] == null)
					newPhoneBook.Add(newPhoneNumber, newEntry);
			}

			mPhoneBook = newPhoneBook;
		}


		/// <summary>
		/// Login to cool secial.
		/// </summary>
		private void loginCool()
		{
			// A single GET to collect session cookies. Any failure is swallowed.
			System.Net.HttpWebRequest hwr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(mCoolLoginURL);
			hwr.CookieContainer = new System.Net.CookieContainer();
			hwr.Method = "GET";
			hwr.UserAgent = "Mozilla/5.001 (windows; U; NT4.0; en-us) Gecko/25250101";

			try
			{
				System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)hwr.GetResponse();
				mCoolCookies = resp.Cookies;
				resp.Close();
			}
			catch (Exception) {}
		}


		/// <summary>
		/// Login to gulesider.
		/// </summary>
		private void loginGuleSider()
		{
			System.Net.HttpWebRequest hwr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(mGSLoginURL);
			hwr.CookieContainer = new System.Net.CookieContainer();
			hwr.Method = "GET";
			hwr.UserAgent = "Mozilla/5.001 (windows; U; NT4.0; en-us) Gecko/25250101";

			try
			{
				System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)hwr.GetResponse();
				mGSCookies = resp.Cookies;
				resp.Close();
			}
			catch (Exception) {}
		}


		/// <summary>
		/// Decodes the strings.
		/// </summary>
		/// <param name="input">The input string.</param>
		/// <returns>The decoded string.</returns>
		private string decode(string input)
		{
			// Only these six numeric entities are replaced; any other entity stays as written.
			string temp;
			temp = input.Replace("&#197;", "Å");					// Å
			temp = temp.Replace("&#198;", "Æ");					// Æ
			temp = temp.Replace("&#216;", "Ø");					// Ø
			temp = temp.Replace("&#229;", "å");					// å
			temp = temp.Replace("&#230;", "æ");					// æ
			temp = temp.Replace("&#248;", "ø");					// ø 
			return temp;
		}


		/// <summary>
		/// Look up the numer a the phone book entry on cool.
		/// </summary>
		/// <param name="entry">The number to look up.</param>
		private void lookUpCool(ref PhoneBookEntry entry)
		{
			// Numbers longer than eight characters are not sent and are marked searched and not
			// found at once.
			if (entry.mPhoneNumber.Length > 8)
			{
				entry.mSearched = true;
				entry.mNotFound = true;
				return;
			}

			string url = string.Format("http://www.tlfnorge.no/cgi-bin/askgeorge/NO/www.pl?search={0}",
				entry.mPhoneNumber);
			StreamReader reader = null;
			System.Net.HttpWebResponse resp = null;

			try
			{
				//The HttpWebRequest class is the primary way to make HTTP requests and retrieve HTTP responses from 
				//HTTP servers. The GetResponse() method is used to retrieve the response from an HTTP-based server. 
				//The response is typically used to return data from an HTTP server.
				System.Net.HttpWebRequest hwr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
				// In milliseconds: 20 seconds per request.
				hwr.Timeout = 20000;
				hwr.CookieContainer = new System.Net.CookieContainer();
				if (mCoolCookies != null)
					hwr.CookieContainer.Add(mCoolCookies);
				hwr.UserAgent = "Mozilla/5.001 (windows; U; NT4.0; en-us) Gecko/25250101";
				resp = (System.Net.HttpWebResponse)hwr.GetResponse();

				// Specify the iso-8859-1 encoding format. 
				Stream respStream = resp.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.GetEncoding("iso-8859-1");
				reader = new StreamReader(respStream, encode);

				string line = reader.ReadLine();

				while (line != null)
				{
					// Found a line that could contain the number.
					if ((line.IndexOf(mCoolAddressFoundString1) != -1) || (line.IndexOf(mCoolAddressFoundString2) != -1))
					{
						// Skip the rest, as we now we have found the number.
						for (int i = 0; i < 5; i++)
							line = reader.ReadLine();

						// The name is on the fifth line after the marker, between its first '>'
						// and last '<'. A missing tag or an early end of the page throws, and the
						// catch below marks the entry not found.
						int p, k;
						p = line.IndexOf(">");
						k = line.LastIndexOf("<");
						entry.mName = decode(line.Substring(p + 1, k - p - 1));

						// The location is on the eleventh line after the name.
						for (int i = 0; i < 11; i++)
							line = reader.ReadLine();

						p = line.IndexOf(">");
						k = line.LastIndexOf("<");

						// Read as "street, NNNN City". Example: "Storgata 1, 0150 Oslo" gives
						// address "Storgata 1", postal code "0150" and city "Oslo". Without a
						// comma the whole text goes to postal code and city, and the address is
						// left as it was.
						string locationString = line.Substring(p + 1, k - p - 1).Trim();

						if (locationString.Length != 0)
						{
							int comma = locationString.LastIndexOf(",");

							if (comma != -1)
								entry.mAddress = decode(locationString.Substring(0, comma));

							entry.mPostalCode = decode(locationString.Substring(comma + 1).Trim().Substring(0, 4));
							entry.mCity = decode(locationString.Substring(comma + 1).Trim().Substring(5).Trim());
						}
				
						// Cleared once a result block is parsed, even when the location was empty.
						entry.mNotFound = false;
						break;
					}

					line = reader.ReadLine();
				}
			}
			catch (Exception) { entry.mNotFound = true; }

			// Closed outside the try, so a parse failure still releases the response.
			if (reader != null)
				reader.Close();

			if (resp != null)
				resp.Close();

			// Set whatever the outcome, so lookUp() never asks again for this number.
			entry.mSearched = true;
		}


		/// <summary>
		/// Look up the numer a the phone book entry ongulesider.
		/// </summary>
		/// <param name="entry">The number to look up.</param>
		private void lookUpGuleSider(ref PhoneBookEntry entry)
		{
			if (entry.mPhoneNumber.Length > 8)
			{
				entry.mSearched = true;
				entry.mNotFound = true;
				return;
			}

			string url = string.Format("http://www.gulesider.no/gsi/numberSearch.do?drill=&spraak=1&tel={0}",
				entry.mPhoneNumber);
			StreamReader reader = null;
			System.Net.HttpWebResponse resp = null;

			try
			{
				//The HttpWebRequest class is the primary way to make HTTP requests and retrieve HTTP responses from 
				//HTTP servers. The GetResponse() method is used to retrieve the response from an HTTP-based server. 
				//The response is typically used to return data from an HTTP server.
				System.Net.HttpWebRequest hwr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
				hwr.Timeout = 20000;
				hwr.CookieContainer = new System.Net.CookieContainer();

				if (mGSCookies != null)
					hwr.CookieContainer.Add(mGSCookies);
				hwr.UserAgent = "Mozilla/5.001 (windows; U; NT4.0; en-us) Gecko/25250101";
				resp = (System.Net.HttpWebResponse)hwr.GetResponse();

				// Specify the iso-8859-1 encoding format. 
				Stream respStream = resp.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.GetEncoding("iso-8859-1");
				reader = new StreamReader(respStream, encode);

				string line = reader.ReadLine();

				while (line != null)
				{
					// Found a line that could contain the number.
					if (line.IndexOf(mGSLinkFoundString) != -1)
					{
						int p, k;
						p = line.IndexOf(">");
						k = line.LastIndexOf("<");
						entry.mName = decode(line.Substring(p + 1, k - p - 1));

						// The address text follows the address span on the same line. If the span
						// never appears, line becomes null and the catch marks the entry not
						// found.
						while ((line != null) && (line.IndexOf(mGSLinkAddressFoundString) == -1))
							line = reader.ReadLine();
						line = line.Substring(line.IndexOf(mGSLinkAddressFoundString) + mGSLinkAddressFoundString.Length);
						
						if (line.Trim().Length != 0)
						{
							// Split at the last comma: the text before it is the address. The
							// trimmed rest gives a four-character postal code and, from its sixth
							// character, the city.
							int comma = line.LastIndexOf(",");

							if (comma != -1)
								entry.mAddress = decode(line.Substring(0, comma));

							entry.mPostalCode = decode(line.Substring(comma + 1).Trim().Substring(0, 4));
							entry.mCity = decode(line.Substring(comma + 1).Trim().Substring(5).Trim());
						}
				
						entry.mNotFound = false;
						break;
					}

					// Found a line that could contain the number.
					if (line.IndexOf(mGSAddressFoundString) != -1)
					{
						// Skip the rest, as we now we have found the number.
						for (int i = 0; i < 5; i++)
							line = reader.ReadLine();

						// The name is on the fifth line after the marker, with &nbsp; turned into
						// spaces and everything from the last '<' cut off.
						string s = decode(line.Replace("&nbsp;", " ").Trim());
						int k = s.LastIndexOf("<");
						entry.mName = s.Substring(0, k);

						// IndexOf is case-sensitive, so this spelling must match the page exactly.
						// The address text is on the following line.
						while ((line != null) && (line.IndexOf("class=\"fladresse\"") == -1))
							line = reader.ReadLine();

						line = reader.ReadLine();
						
						if (line.Trim().Length != 0)
						{
							int comma = line.LastIndexOf(",");

							if (comma == -1)
								comma = 0;
							else
								entry.mAddress = decode(line.Substring(1, comma - 1));

							entry.mPostalCode = decode(line.Substring(comma + 1).Trim().Substring(0, 4));
							entry.mCity = decode(line.Substring(comma + 1).Trim().Substring(5).Trim());
						}
				
						entry.mNotFound = false;
						break;
					}

					line = reader.ReadLine();
				}
			}
			catch (Exception) { entry.mNotFound = true; }

			if (reader != null)
				reader.Close();

			if (resp != null)
				resp.Close();

			entry.mSearched = true;
		}


		/// <summary>
		/// Looks for addresses for each contact.
		/// </summary>
		public void lookUp()
		{
			// Logs in to both directories once, before the loop. Only entries never searched are
			// looked up, and lookUpCool runs only when lookUpGuleSider finds nothing.
			loginCool();
			loginGuleSider();

			foreach (DictionaryEntry entry in mPhoneBook)
			{
				// Only fields of the entry change, never the table, so the enumeration stays
				// valid. The ref passes the local variable, and the entry object is the one
				// stored.
				PhoneBookEntry phoneBookEntry = (PhoneBookEntry)entry.Value;

				if (!phoneBookEntry.mSearched)
				{
					lookUpGuleSider(ref phoneBookEntry);
				
					if (phoneBookEntry.mNotFound)
						lookUpCool(ref phoneBookEntry);
					
					phoneBookEntry.mLastSearch = DateTime.Now;
				}
			}
		}


		/// <summary>
		/// Looks for addresses for each contact.
		/// </summary>
		public void lookUp(bool all)
		{
			loginCool();
			loginGuleSider();

			foreach (DictionaryEntry entry in mPhoneBook)
			{
				PhoneBookEntry phoneBookEntry = (PhoneBookEntry)entry.Value;

				// Without all, entries the user has edited are skipped. With all, every entry is
				// searched again, and a hit overwrites its fields.
				if (!phoneBookEntry.mEdited || all)
				{
					// Reset first: a page without any marker leaves this flag as it was, and it
					// must read true for the fallback lookup to run.
					phoneBookEntry.mNotFound = true;
					lookUpGuleSider(ref phoneBookEntry);
				
					if (phoneBookEntry.mNotFound)
						lookUpCool(ref phoneBookEntry);
					
					phoneBookEntry.mLastSearch = DateTime.Now;
				}
			}
		}	


		/// <summary>
		/// Inserts a telephone number into the phone book if it doesn't exist.
		/// </summary>
		/// <param name="phoneNumber">The phone number to insert.</param>
		public void insertIfMissing(string phoneNumber)
		{
			// The getter returns null only for unknown numbers, so existing entries are never
			// replaced.
			if (this[phoneNumber] == null)
       			this[phoneNumber] = new PhoneBookEntry(phoneNumber);
		}


		/// <summary>
		/// Called before the serialization.
		/// </summary>
		public void preSerialize()
		{
			// The array follows the Hashtable enumeration order.
			mPhoneBookEntries = new PhoneBookEntry[mPhoneBook.Count];
			int i = 0;

			foreach (DictionaryEntry entry in mPhoneBook)
				mPhoneBookEntries[i++] = (PhoneBookEntry)entry.Value;
		}


		/// <summary>
		/// Called after the deserialization.
		/// </summary>
		public void postDeserialize()
		{
			// Keys come from each entry's own number. A later entry with the same number replaces
			// an earlier one.
			mPhoneBook = new Hashtable();

			if (mPhoneBookEntries != null)
			{
				foreach (PhoneBookEntry entry in mPhoneBookEntries)
					mPhoneBook[entry.mPhoneNumber] = entry;
			}

			mPhoneBookEntries = null;
		}


		public PhoneBookEntry this[string phoneNumber]
		{
			get
			{
				PhoneBookEntry phoneBookEntry = mPhoneBook[phoneNumber] as PhoneBookEntry;

				if (phoneBookEntry != null)
				{
					// Recomputed on every read: a missing or blank name counts as not found, so a
					// name typed in by the user clears the flag.
					phoneBookEntry.mNotFound = (phoneBookEntry.mName == null) || (phoneBookEntry.mName.Trim().Length == 0);
					return phoneBookEntry;
				}

				return null;
			}

			set
			{
				mPhoneBook[phoneNumber] = value;
			}
		}


		/// <summary>
		/// Serializing the phone book to the file.
		/// </summary>
		public void save()
		{
			// Must run first, so the array holds the current entries. The file is relative to the
			// current directory and is overwritten.
			preSerialize();

			XmlSerializer serializer = new XmlSerializer(typeof(PhoneBook));

			// To write to a file, create a FileStream.
			FileStream file = new FileStream("PhoneBook.xml", FileMode.Create);
			serializer.Serialize(file, this);
			file.Close();
		}


		/// <summary>
		/// Unserializing the phone book from the file.
		/// </summary>
		/// <returns>The phone book.</returns>
		public static PhoneBook load()
		{
			PhoneBook phoneBook = null;
			XmlSerializer serializer = new XmlSerializer(typeof(PhoneBook));

			try
			{ 
				// To read a file, create a FileStream.
				using (FileStream file = new FileStream("PhoneBook.xml", FileMode.Open))
				{
					System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
					// DTDs are ignored and nothing is resolved, so entity declarations and external
					// references in the file are not processed.
					settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
					settings.XmlResolver = null;
					phoneBook = (PhoneBook)serializer.Deserialize(System.Xml.XmlReader.Create(file, settings));
					phoneBook.postDeserialize();
				}
			}
			catch (FileNotFoundException)
			{
				phoneBook = new PhoneBook();
			}

			return phoneBook;
		}
	}
}
