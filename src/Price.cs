/*
 * Describes one tariff: a price, starting price and free minutes for a number prefix, valid
 * between two dates, between times of day and on the weekdays set in a bit mask. getDaysString
 * turns that mask into short Norwegian day names such as "Man-Fre, Hellig". isValidDay checks a
 * moment against the mask, and a date in the built-in holiday table counts as the holiday day
 * instead of its weekday.
 */
using System;

namespace SelraTra
{
	/// <summary>
	/// Summary description for Prices.
	/// </summary>
	public class Price
	{
		/// <summary>
		/// The values double as bit positions in mValidDays: Monday is bit 0, Sunday bit 6 and
		/// HOLIDAY bit 7, which still fits in the byte.
		/// </summary>
		public enum DayOfWeek
		{
			NONE = -1, MONDAY = 0, TUESDAY, WEDNESDAY, THURSDAY, FRIDAY, SATURDAY, SUNDAY, HOLIDAY
		};

		private string[] mDayNames = {
			"Man", "Tir", "Ons", "Tor", "Fre", "Lør", "Søn", "Hellig"
		};

		/// <summary>
		/// Flat triples of year, month and day, which isHoliday steps through three at a time.
		/// </summary>
		private int[] mHolidays = {
			2004, 1, 1,		// 1. Nyttårsdag
			2004, 4, 4,		// Palmesøndag
			2004, 4, 8,		// Skjærtorsdag
			2004, 4, 9,		// Langfredag
			2004, 4, 11,	// 1. Påskedag
			2004, 4, 12,	// 2. Påskedag
			2004, 5, 1,		// 1. Mai
			2004, 5, 17,	// 17. Mai
			2004, 5, 20,	// Kristi Himmelfartsdag
			2004, 5, 30,	// 1. Pinsedag
			2004, 5, 31,	// 2. Pinsedag
			2004, 12, 25,	// 1. Juledag
			2004, 12, 26,	// 2. Juledag

			2005, 1, 1,		// 1. Nyttårsdag
			2005, 3, 20,	// Palmesøndag
			2005, 3, 24,	// Skjærtorsdag
			2005, 3, 25,	// Langfredag
			2005, 3, 27,	// 1. Påskedag
			2005, 3, 28,	// 2. Påskedag
			2005, 5, 1,		// 1. Mai
			2005, 5, 5,		// Kristi Himmelfartsdag
			2005, 5, 15,	// 1. Pinsedag
			2005, 5, 16,	// 2. Pinsedag
			2005, 5, 17,	// 17. Mai
			2005, 12, 25,	// 1. Juledag
			2005, 12, 26,	// 2. Juledag
		};

		public DateTime mFrom = DateTime.MinValue;
		public DateTime mTo = DateTime.MaxValue;
		public string mPrefix = null;
		public float mPrice = 0.0f;
		public int mFreeMinutes = 0;
		public float mStartingPrice = 0.0f;
		public byte mValidDays = 0;
		public int mStartTimeOfDay = 0;
		public int mEndTimeOfDay = 0;
		/// <summary>
		/// A value of -1 means any length. Any other value makes the price a special one, matched
		/// by how many digits remain.
		/// </summary>
		public int mNumberLength = -1;
		public bool mEdited = false;


		public Price()
		{
		}


		public Price(string prefix, DateTime from, DateTime to, float price, float startingPrice,
			int freeMinutes, int startTimeOfDay, int endTimeOfDay, byte validDays, int numberLength)
		{
			if (numberLength != -1)
			{
				// Builds a placeholder of x's with a space before every third one from the right,
				// so a length of 8 gives "xx xxx xxx".
				for (int i = 0; i < numberLength; i++)
					mPrefix = ((i != 0) && ((i % 3) == 0) ? "x " : "x") + mPrefix;
			}
			else
			{
				mPrefix = prefix;
			}
			
			if (mPrefix.Length == 0)
				mPrefix = ".";
		
			mFrom = from;
			mTo = to;
			mPrice = price;
			mStartingPrice = startingPrice;
			mFreeMinutes = freeMinutes;
			mStartTimeOfDay = startTimeOfDay;
			mEndTimeOfDay = endTimeOfDay;
			mValidDays = validDays;
			mNumberLength = numberLength;
		}


		public string getDaysString()
		{
			DayOfWeek start = DayOfWeek.NONE;
			DayOfWeek stop = DayOfWeek.NONE;
			string s = "";
			string c = "";

			// Runs of set days are written as a range, pairs as two names and single days alone.
			// So Monday to Friday gives "Man-Fre", and Saturday plus Sunday gives "Lør, Søn".
			for (DayOfWeek day = DayOfWeek.MONDAY; day <= DayOfWeek.SUNDAY; day++)
			{
				if ((mValidDays & (1 << (int)day)) != 0)
				{
					if (start == DayOfWeek.NONE)
						start = day;

					stop = day;
				}
				
				if (start != DayOfWeek.NONE)
				{
					// A run closes on the first unset day, or on Sunday when Sunday is set, since
					// the loop ends there.
					if (((mValidDays & (1 << (int)day)) == 0) ||
						(((mValidDays & (1 << (int)day)) != 0) && (day == DayOfWeek.SUNDAY)))
					{
						if (start == stop)
						{
							s += c + mDayNames[(int)start];
							c = ", ";
						}
						else if (((int)stop - (int)start) == 1)
						{
							s += c + mDayNames[(int)start];
							c = ", ";
							s += c + mDayNames[(int)stop];
						}
						else
						{
							s += c + mDayNames[(int)start] + "-" + mDayNames[(int)stop];
							c = ", ";
						}

						start = DayOfWeek.NONE;
					}
				}
			}

	
			if ((mValidDays & (1 << (int)DayOfWeek.HOLIDAY)) != 0)
				s += c + mDayNames[(int)DayOfWeek.HOLIDAY];

			return s;
		}


		private bool isHoliday(DateTime time)
		{
			for (int i = 0; i < mHolidays.Length; i += 3)
			{
				if (mHolidays[i] == time.Year && mHolidays[i + 1] == time.Month && mHolidays[i + 2] == time.Day)
					return true;
			}

			return false;
		}


		private DayOfWeek getDay(DateTime time)
		{
			switch (time.DayOfWeek)
			{
				default:
				case System.DayOfWeek.Monday:
				case System.DayOfWeek.Tuesday:
				case System.DayOfWeek.Wednesday:
				case System.DayOfWeek.Thursday:
				case System.DayOfWeek.Friday:
				case System.DayOfWeek.Saturday:
				case System.DayOfWeek.Sunday:
				{
					// Sunday is 0, but we want it to be 6, hence the minus one & wrap around.
					int day = (int)time.DayOfWeek - 1;

					if (day == -1)
						day = 6;

					// The holiday check comes after the weekday is worked out and overrides it.
					if (isHoliday(time))
						return DayOfWeek.HOLIDAY;

					return (DayOfWeek)day;
				}
			}
		}


		public bool isValidDay(DateTime time)
		{
			DayOfWeek day = getDay(time);

			if ((mValidDays & (1 << (int)day)) != 0)
				return true;

			return false;
		}
	}
}
