using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace SelraTra
{
	/// <summary>
	/// Renrenia's price list, stored in Prices.xml, and the cost of a call by it.
	/// </summary>
	public class Prices
	{
		/// <summary>
		/// The prices in a digit trie keyed by the number as dialled: foreign prefixes with their
		/// leading "00", and prices by number length at the root.
		/// </summary>
		public Prefix mPrefixes = new Prefix();


		/// <summary>
		/// Fetches the price list from Renrenia's site. When the fetch fails the old prices stay.
		/// </summary>
		public void update()
		{
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
			nfi.NumberDecimalSeparator = ",";

			try
			{
				Prefix prefixes = new Prefix();

				// Each row: prefix, from, to, minute price, starting price, free minutes, start and
				// end hour, valid days and number length, as Price's constructor takes them.
				foreach (string[] cells in RenreniaGrabber.getRows(RenreniaGrabber.mPricesURL, null, null, "pris"))
				{
					int numberLength = int.Parse(cells[9]);
					prefixes.addPrice(numberLength == -1 ? cells[0] : "", new Price(cells[0],
						RenreniaGrabber.parseDate(cells[1], DateTime.MinValue), RenreniaGrabber.parseDate(cells[2], DateTime.MaxValue),
						float.Parse(cells[3], nfi), float.Parse(cells[4], nfi), int.Parse(cells[5]), int.Parse(cells[6]),
						int.Parse(cells[7]), byte.Parse(cells[8]), numberLength));
				}

				mPrefixes = prefixes;
			}
			catch (Exception) {}
		}


		/// <summary>
		/// The prices of a country, for a code without the leading "00".
		/// </summary>
		public ArrayList getPrices(string countryCode)
		{
			ArrayList prices = new ArrayList();
			mPrefixes.findPrices("00" + countryCode, ref prices);
			return prices;
		}


		/// <summary>
		/// The cost of a call by the first price for its number that applies at its beginning:
		/// date within the price's dates, a valid day, and the hour within its hours. The starting
		/// price and the minute price for the minutes past the free ones.
		/// </summary>
		/// <returns>The cost, or -1 when the call has no end or no price applies.</returns>
		public float getCost(Call call)
		{
			ArrayList prices = mPrefixes.findPrice(call.mTo);

			if ((prices == null) || (call.mEnd == DateTime.MaxValue))
				return -1;

			foreach (Price price in prices)
			{
				DateTime beginning = call.mBeginning;

				if ((price.mFrom.Date <= beginning.Date) && (beginning.Date <= price.mTo.Date) && price.isValidDay(beginning) &&
					(price.mStartTimeOfDay <= beginning.Hour) && (beginning.Hour < price.mEndTimeOfDay))
				{
					float minutes = (float)(call.mEnd - beginning).TotalMinutes - price.mFreeMinutes;
					return price.mStartingPrice + price.mPrice * Math.Max(0, minutes);
				}
			}

			return -1;
		}


		/// <summary>
		/// Serializing the prices to the file.
		/// </summary>
		public void save()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Prices));
			FileStream file = new FileStream("Prices.xml", FileMode.Create);
			serializer.Serialize(file, this);
			file.Close();
		}


		/// <summary>
		/// Unserializing the prices from the file.
		/// </summary>
		/// <returns>The prices; on first start an empty list, saved.</returns>
		public static Prices load()
		{
			Prices prices = null;
			XmlSerializer serializer = new XmlSerializer(typeof(Prices));

			try
			{
				using (FileStream file = new FileStream("Prices.xml", FileMode.Open))
				{
					System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
					settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
					settings.XmlResolver = null;
					prices = (Prices)serializer.Deserialize(System.Xml.XmlReader.Create(file, settings));
				}
			}
			catch (FileNotFoundException)
			{
				prices = new Prices();
				prices.save();
			}

			return prices;
		}
	}
}
