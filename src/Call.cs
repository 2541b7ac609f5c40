using System;

namespace SelraTra
{
	/// <summary>
	/// One call of the call log.
	/// </summary>
	public class Call
	{
		/// <summary>
		/// Numbers as dialled: 8-digit domestic numbers, foreign numbers with a leading "00".
		/// </summary>
		public string mFrom = null;
		public string mTo = null;
		public DateTime mBeginning = DateTime.MinValue;
		/// <summary>
		/// DateTime.MaxValue means the call has no end, as for lost calls.
		/// </summary>
		public DateTime mEnd = DateTime.MaxValue;
		/// <summary>
		/// -1 means no price computed; the lists show it as 0,00.
		/// </summary>
		public float mCost = -1;

		/// <summary>
		/// XmlSerializer needs this parameterless constructor.
		/// </summary>
		public Call()
		{
		}
	}
}
