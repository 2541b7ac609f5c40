/*
 * Holds user preferences and stores them in Settings.xml in the current directory through
 * XmlSerializer. Public fields and the mProtectedPassword property are written, but XmlIgnore
 * fields are not. For that reason save first flattens the mWindowSettings hashtable into the
 * alternating key/value list mWindowSettingsArray, and load rebuilds the hashtable from that list
 * after deserializing. The password reaches the file only in a form protected by ProtectedData.
 * The static serializeComponents and deserializeComponents turn the state of form controls into
 * such an alternating name/value list and back.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using GlacialComponents.Controls;

namespace SelraTra
{
	/// <summary>
	/// Simple singleton class that holds all the preferences you can set.
	/// </summary>
	public class Settings
	{
		[XmlIgnore]
		public const int mUpdatePriceInterval = 24;
		[XmlIgnore]
		public const int mUpdateCallsInterval = 1;
		
		public string mUserName = null;
		/// <summary>
		/// Written to the settings file only as mProtectedPassword.
		/// </summary>
		[XmlIgnore]
		public string mPassword = null;
		public string mPhoneNo = null;
		public string mLatestVersion = null;
		public bool   mUpdatePrices = false;
		public bool   mUpdateCalls = false;
		public bool   mMarkTodaysCalls = false;
		public bool   mMarkLostCalls = false;
		public bool   mFixedJavascriptNumbers = false;
		public DateTime mLastPriceUpdate = DateTime.MinValue;
		public DateTime mLastCallsUpdate = DateTime.MinValue;
		
		// This is just here to enable serialization. XmlSerialiser doesn't serialize
		// Hashtables or other non-standard classes.
		public ArrayList mWindowSettingsArray = null;
		
		// Remembers the ordering and widths of lists and other ui-elements between
		// calls to the program. see the methods on serializing and deserializing.
		// Declared as a Hashtable for faster lookup.
		[XmlIgnore]
		public Hashtable mWindowSettings = new Hashtable();
		/// <summary>
		/// Set by every constructor call, so it refers to the most recently created Settings,
		/// including the one that XmlSerializer builds in load.
		/// </summary>
		[XmlIgnore]
		public static Settings mInstance = null;

		/// <summary>
		/// The password as the settings file holds it, under the element name mPassword: protected
		/// for the current user, so the file does not show it. A value that does not unprotect, as a
		/// password saved in clear text before, is read as it stands.
		/// </summary>
		[XmlElement("mPassword")]
		public string mProtectedPassword
		{
			get
			{
				if (mPassword == null)
					return null;
				// The UTF-8 bytes are protected for the current Windows user, then Base64-encoded
				// so they fit in an XML text element.
				return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(mPassword), null, DataProtectionScope.CurrentUser));
			}
			set
			{
				try
				{
					mPassword = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
				}
				catch (Exception)
				{
					// Covers both input that is not Base64 and data that does not unprotect for
					// this user, so such a value becomes the password exactly as stored.
					mPassword = value;
				}
			}
		}

		public Settings()
		{
			mInstance = this;
		}

		private void preSerialize()
		{
			// Pairs are laid out as key, value, key, value; a table with keys A and B gives [A,
			// valueA, B, valueB] in the table's enumeration order.
			mWindowSettingsArray = new ArrayList();
			foreach (object key in mWindowSettings.Keys)
			{
				object value = mWindowSettings[key];
				mWindowSettingsArray.Add(key);
				mWindowSettingsArray.Add(value);
			}
		}

		private void postDeserialize()
		{
			mWindowSettings = new Hashtable();
			// Steps by two over the pairs written by preSerialize; each key must be followed by
			// its value for index+1 to exist.
			for (int index = 0; index < mWindowSettingsArray.Count; index += 2)
			{
				mWindowSettings[mWindowSettingsArray[index]] = mWindowSettingsArray[index+1];
			}
		}

		public void save()
		{
			preSerialize();
			XmlSerializer xml = new XmlSerializer(typeof(Settings));
			// FileMode.Create truncates any existing file, so each save rewrites the whole object;
			// the path is relative to the current directory.
			FileStream file = new System.IO.FileStream("Settings.xml", FileMode.Create);
			xml.Serialize(file, this);
			file.Close();
		}

		public static Settings load()
		{
			Settings settings = null;
			XmlSerializer xml = new XmlSerializer(typeof(Settings));
			try
			{
				// Only a missing file falls back to a new default Settings; other errors, such as
				// malformed XML, reach the caller.
				using (FileStream file = new System.IO.FileStream("Settings.xml", FileMode.Open))
					settings = (Settings) xml.Deserialize(file);
				// Deserializing fills only mWindowSettingsArray, so the hashtable has to be
				// rebuilt before it is used.
				settings.postDeserialize();
			}
			catch (FileNotFoundException)
			{
				settings = new Settings();
			}
			return settings;
		}


		/// <summary>
		///  The code below deserializes information for all the components with
		///  mementos.
		/// </summary>
		public static void deserializeComponents(System.Collections.ArrayList input, System.ComponentModel.Component[] components)
		{
			// Each component is matched by the exact name of its runtime type, so a subclass with
			// a different type name is skipped; the stored value sits right after its key in
			// input.
			foreach (System.ComponentModel.Component component in components)
			{
				int index = -1;
				switch (component.GetType().Name)
				{
					case "ListBox":
						index = input.IndexOf(((System.Windows.Forms.ListBox) component).Name);
						if (index != -1)
						{
							string inputString = (string) input[index+1];
							// Restores each saved item text that still exists in the list, adding
							// to whatever is already selected; texts that are no longer present
							// are ignored.
							string[] selectedStrings = inputString.Split(new char[] {'|'});
							foreach (string selectedStr in selectedStrings)
							{
								int selectedIndex = ((System.Windows.Forms.ListBox) component).FindStringExact(selectedStr);
								if (selectedIndex != -1)
									((System.Windows.Forms.ListBox) component).SetSelected(selectedIndex, true);
							}
						}
						break;
					case "CheckBox":
						index = input.IndexOf(((System.Windows.Forms.CheckBox) component).Name);
						if (index != -1)
							((System.Windows.Forms.CheckBox) component).Checked = (bool) input[index+1];
						break;
					case "DateTimePicker":
						index = input.IndexOf(((System.Windows.Forms.DateTimePicker) component).Name);
						if (index != -1)
							((System.Windows.Forms.DateTimePicker) component).Value = (DateTime) input[index+1];
						break;
					case "MainForm":
						index = input.IndexOf("MainForm");
						if (index != -1)
						{
							// Stored as "width|height", for example "800|600".
							string[] widthAndHeight = ((string) input[index+1]).Split(new char[] {'|'});
							((MainForm) component).Width = int.Parse(widthAndHeight[0]);
							((MainForm) component).Height = int.Parse(widthAndHeight[1]);
						}
						break;
					case "ColumnHeader":
						// The key is the ListView name followed by the column index, for example
						// list and 2 give list2, the same key that serializeComponents writes.
						index = input.IndexOf(((System.Windows.Forms.ColumnHeader) component).ListView.Name + ((System.Windows.Forms.ColumnHeader) component).Index);
						if (index != -1)
						{
							((System.Windows.Forms.ColumnHeader) component).Width = (int) input[index + 1];
						}
						break;
					case "GlacialList":
						GlacialComponents.Controls.GlacialList list = (GlacialComponents.Controls.GlacialList) component;
						index = input.IndexOf(list.Name);
						if (index != -1)
						{
							// Widths are matched to columns by position, so the stored string
							// needs at least as many entries as the list now has columns.
							string[] columnWidths = ((string) input[index+1]).Split(new char[] {'|'});
							for (int count = 0; count < list.Columns.Count; count++)
							{
								list.Columns[count].Width = int.Parse(columnWidths[count]);
							}
						}
						break;
				}
			}
		}


		/// <summary>
		/// Builds the list that deserializeComponents reads: for each supported component, its key
		/// followed by one value, which is a bool, DateTime, int or string depending on the
		/// component type.
		/// </summary>
		public static System.Collections.ArrayList serializeComponents(System.ComponentModel.Component[] components)
		{
			System.Collections.ArrayList output = new System.Collections.ArrayList();
			foreach (System.ComponentModel.Component component in components)
			{
				switch (component.GetType().Name)
				{
					case "ListBox":
						System.Windows.Forms.ListBox list = (System.Windows.Forms.ListBox) component;
						string mid = "";
						string result = "";
						// Selected item texts are joined with '|', so a, b and c give a|b|c; mid
						// stays empty for the first item, so no separator comes first.
						foreach (string selected in list.SelectedItems)
						{
							result = result + mid + selected;
							if (mid.Length == 0)
								mid = "|";
						}
						output.Add(list.Name);
						output.Add(result);
						break;
					case "CheckBox":
						output.Add(((System.Windows.Forms.CheckBox) component).Name);
						output.Add(((System.Windows.Forms.CheckBox) component).Checked);
						break;
					case "DateTimePicker":
						output.Add(((System.Windows.Forms.DateTimePicker) component).Name);
						output.Add(((System.Windows.Forms.DateTimePicker) component).Value);
						break;
					case "MainForm":
						MainForm form = (MainForm) component;
						output.Add("MainForm");
						output.Add(form.Width.ToString() + "|" + form.Height);
						break;
					case "ColumnHeader":
						output.Add(((System.Windows.Forms.ColumnHeader) component).ListView.Name + ((System.Windows.Forms.ColumnHeader) component).Index);
						output.Add(((System.Windows.Forms.ColumnHeader) component).Width);
						break;
					case "GlacialList":
						GlacialComponents.Controls.GlacialList extendedList = (GlacialComponents.Controls.GlacialList) component;
						// Reuses the mid and result variables of the ListBox case, which C# scopes
						// to the whole switch, so they are reset here.
						mid = "";
						result = "";
						foreach (GLColumn col in extendedList.Columns)
						{
							result = result + mid + col.Width.ToString();
							if (mid.Length == 0)
								mid = "|";
						}
						output.Add(extendedList.Name);
						output.Add(result);
						break;
				}
			}
			return output;
		}
	}
}
