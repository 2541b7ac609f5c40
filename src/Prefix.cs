/*
 * Stores prices in a digit tree where each node has one child slot per decimal digit, so a price
 * added under prefix "47" lands two levels below the root. addPrice builds the path digit by
 * digit, and findPrice walks a dialled number down the same path, preferring the longest prefix
 * that has prices. findPrices collects every price at or below a given prefix. Prices with a fixed
 * number length are kept apart and match only when exactly that many digits remain.
 */
using System;
using System.Web;
using System.Collections;

namespace SelraTra
{
	/// <summary>
	/// Summary description for Prefix.
	/// </summary>
	public class Prefix
	{
		public Price[] mPrices = null;
		public Price[] mSpecialPrices = null;

		public Prefix[] mPrefixes = new Prefix[10];


		public Prefix()
		{
		}


		/// <summary>
		/// Counts the nodes in this subtree, this one included, so a lone node gives 1 and a node
		/// with two leaf children gives 3.
		/// </summary>
		public int count()
		{
			int count = 0;

			for (int i = 0; i < 10; i++)
			{
				if (mPrefixes[i] != null)
					count += mPrefixes[i].count();
			}

			return count + 1;
		}


		public void addPrice(string prefix, Price price)
		{
			if (prefix.Length == 0)
			{
				// A price with a fixed number length is added to the node's special prices.
				if (price.mNumberLength != -1)
				{
					ArrayList specialPrices = new ArrayList(mSpecialPrices == null ? new Price[0] : mSpecialPrices);
					specialPrices.Add(price);
					mSpecialPrices = (Price[])specialPrices.ToArray(typeof(Price));
					return;
				}

				if (mPrices == null)
				{
					mPrices = new Price[1];
					mPrices[0] = price;
				}
				else
				{
					Price[] prices = new Price[mPrices.Length + 1];
					mPrices.CopyTo(prices, 0);
					prices[mPrices.Length] = price;
					mPrices = prices;
				}
			}
			else
			{
				// The first character picks the child slot, so '0'..'9' map to 0..9, and the rest
				// of the prefix is added one level down.
				int value = prefix[0] - '0';

				if (mPrefixes[value] == null)
					mPrefixes[value] = new Prefix();

				mPrefixes[value].addPrice(prefix.Substring(1), price);
			}
		}
		

		public ArrayList findPrice(string number)
		{
			// Special prices whose length equals the remaining digits come first. Then the child
			// for the next digit, the longer prefix; this node's prices are used when it finds none.
			if (mSpecialPrices != null)
			{
				ArrayList prices = null;

				foreach (Price price in mSpecialPrices)
				{
					if (number.Length == price.mNumberLength)
					{
						if (prices == null)
							prices = new ArrayList();

						prices.Add(price);
					}
				}

				if (prices != null)
					return prices;
			}

			if (number.Length > 0)
			{
				// A non-digit ends the search with null, even when this node has prices of its
				// own.
				int value = number[0] - '0';

				if ((value < 0) || (value > 9))
					return null;

				if (mPrefixes[value] != null && number.Length > 0)
				{
					ArrayList longerPrefixPrices = mPrefixes[value].findPrice(number.Substring(1));

					if (longerPrefixPrices != null)
						return longerPrefixPrices;
				}
			}

			if (mPrices != null)
				return new ArrayList(mPrices);
			
			return null;
		}


		/// <summary>
		/// Once the prefix is used up, this adds the node's special and ordinary prices and then
		/// those of every descendant, appending them to the caller's list.
		/// </summary>
		public void findPrices(string countryCode, ref ArrayList prices)
		{
			if (countryCode.Length == 0)
			{
				if (mSpecialPrices != null)
					prices.AddRange(mSpecialPrices);

				if (mPrices != null)
					prices.AddRange(mPrices);

				for (int i = 0; i < 10; i++)
				{
					if (mPrefixes[i] != null)
						mPrefixes[i].findPrices(countryCode, ref prices);
				}
			}
			else
			{
				int value = countryCode[0] - '0';

				if (mPrefixes[value] != null)
					mPrefixes[value].findPrices(countryCode.Substring(1), ref prices);
			}
		}
	}
}
