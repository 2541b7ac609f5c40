/*
 * Holds one phone number's looked-up name, address, postal code and city. It also has flags for
 * lookup progress and manual edits. The empty constructor lets XML deserialization create it.
 */
using System;

namespace SelraTra
{
	/// <summary>
	/// Summary description for PhoneBookEntry.
	/// </summary>
	public class PhoneBookEntry
	{
		public string mPhoneNumber = null;

		public string mName = null;
		public string mAddress = null;
		public string mPostalCode = null;
		public string mCity = null;
		public bool mNotFound = true;
		public bool mSearched = false;
		public bool mEdited = false;
		public DateTime mLastSearch = DateTime.MinValue;

		public PhoneBookEntry()
		{
		}


		public PhoneBookEntry(string phoneNumber)
		{
			mPhoneNumber = phoneNumber;
		}
	}
}
