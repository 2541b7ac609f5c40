using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace SelraTra
{
	/// <summary>
	/// The call log: incoming, outgoing and lost calls, stored in Calls.xml.
	/// </summary>
	public class Calls
	{
		public Call[] mIncomingCalls = new Call[0];
		public Call[] mOutgoingCalls = new Call[0];
		public Call[] mLostCalls = new Call[0];


		/// <summary>
		/// Appends each added call that repeats none of the calls kept before it.
		/// </summary>
		private static Call[] addUnlessRepeated(ArrayList kept, Call[] added, Func<Call, Call, bool> repeats)
		{
			foreach (Call call in added)
			{
				bool repeated = false;

				foreach (Call earlier in kept)
					repeated |= repeats(earlier, call);

				if (!repeated)
					kept.Add(call);
			}

			return (Call[])kept.ToArray(typeof(Call));
		}


		/// <summary>
		/// Adds the fetched calls that are not stored yet: same from, to and beginning.
		/// </summary>
		/// <param name="newCalls">The fetched calls.</param>
		public void merge(Calls newCalls)
		{
			Func<Call, Call, bool> same = (x, y) => x.mFrom == y.mFrom && x.mTo == y.mTo && x.mBeginning == y.mBeginning;

			mIncomingCalls = addUnlessRepeated(new ArrayList(mIncomingCalls), newCalls.mIncomingCalls, same);
			mOutgoingCalls = addUnlessRepeated(new ArrayList(mOutgoingCalls), newCalls.mOutgoingCalls, same);
			mLostCalls = addUnlessRepeated(new ArrayList(mLostCalls), newCalls.mLostCalls, same);
		}


		/// <summary>
		/// Removes the repeats that a clock change leaves: a call with the same from, to and length
		/// as one stored before it, beginning exactly one hour apart.
		/// </summary>
		public void removeOneHourOffsetCalls()
		{
			Func<Call, Call, bool> shifted = (x, y) => x.mFrom == y.mFrom && x.mTo == y.mTo &&
				Math.Abs((x.mBeginning - y.mBeginning).Ticks) == TimeSpan.TicksPerHour &&
				(x.mEnd == DateTime.MaxValue ? y.mEnd == DateTime.MaxValue : x.mEnd - x.mBeginning == y.mEnd - y.mBeginning);

			mIncomingCalls = addUnlessRepeated(new ArrayList(), mIncomingCalls, shifted);
			mOutgoingCalls = addUnlessRepeated(new ArrayList(), mOutgoingCalls, shifted);
			mLostCalls = addUnlessRepeated(new ArrayList(), mLostCalls, shifted);
		}


		/// <summary>
		/// Cleans the numbers of every call that are wrapped in script tags.
		/// </summary>
		public void fixJavaScriptNumbers()
		{
			foreach (Call[] calls in new Call[][] { mIncomingCalls, mOutgoingCalls, mLostCalls })
			{
				foreach (Call call in calls)
				{
					call.mFrom = PhoneBook.fixJavaScriptNumber(call.mFrom);
					call.mTo = PhoneBook.fixJavaScriptNumber(call.mTo);
				}
			}
		}


		public int countCalls()
		{
			return mIncomingCalls.Length + mOutgoingCalls.Length + mLostCalls.Length;
		}


		/// <summary>
		/// Prices the outgoing calls; incoming and lost calls are not charged.
		/// </summary>
		public void updateCosts(Prices prices)
		{
			foreach (Call call in mOutgoingCalls)
				call.mCost = prices.getCost(call);
		}


		/// <summary>
		/// Serializing the calls to the file.
		/// </summary>
		public void save()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Calls));
			FileStream file = new FileStream("Calls.xml", FileMode.Create);
			serializer.Serialize(file, this);
			file.Close();
		}


		/// <summary>
		/// Unserializing the calls from the file.
		/// </summary>
		/// <returns>The calls, or null when there is no file.</returns>
		public static Calls load()
		{
			Calls calls = null;
			XmlSerializer serializer = new XmlSerializer(typeof(Calls));

			try
			{
				using (FileStream file = new FileStream("Calls.xml", FileMode.Open))
				{
					System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
					settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
					settings.XmlResolver = null;
					calls = (Calls)serializer.Deserialize(System.Xml.XmlReader.Create(file, settings));
				}
			}
			catch (FileNotFoundException)
			{
			}

			return calls;
		}
	}
}
