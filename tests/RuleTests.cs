/*
 * Checks the program's rules directly on its model classes, without starting the main form. It
 * covers how a call's cost comes from the price list, which calls are charged, and how repeats an
 * hour apart are dropped. It also covers how the prefix tree picks prices, how valid days are
 * written, and how the calls report groups, sorts and sums. The last test checks what a failed
 * download leaves behind. Each test builds its own objects. That last test also changes the
 * process-wide default web proxy.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace SelraTra.Tests
{
	/// <summary>
	/// The rules the jobs rest on, related cases together.
	/// </summary>
	public class RuleTests : ProgramTest
	{
		[Fact]
		public void CostIsTheFirstPriceThatAppliesAtTheCallsBeginning()
		{
			Prices prices = new Prices();
			// 8-digit numbers: weekdays 8-17 and 17-24, weekends and holidays all day.
			prices.mPrefixes.addPrice("", new Price("", DateTime.MinValue, DateTime.MaxValue, 0.5f, 1f, 0, 8, 17, 0x1F, 8));
			prices.mPrefixes.addPrice("", new Price("", DateTime.MinValue, DateTime.MaxValue, 0.2f, 1f, 0, 17, 24, 0x1F, 8));
			// 0xE0 covers Saturday, Sunday and holidays, with no start fee.
			prices.mPrefixes.addPrice("", new Price("", DateTime.MinValue, DateTime.MaxValue, 0.1f, 0f, 0, 0, 24, 0xE0, 8));
			// Sweden: two free minutes, and only in 2005.
			prices.mPrefixes.addPrice("0046", new Price("0046", new DateTime(2005, 1, 1), new DateTime(2005, 12, 31), 1f, 0.5f, 2, 0, 24, 0xFF, -1));
			Func<string, DateTime, int, float> cost = (to, beginning, seconds) => prices.getCost(newCall("22334455", to, beginning, seconds));

			// 600 seconds is 10 minutes, so the cost is 1 to start plus 0.5 × 10 = 6.
			Assert.Equal(1f + 0.5f * 10, cost("23456789", new DateTime(2005, 11, 7, 9, 0, 0), 600), 3);
			// At 17:00 the earlier 8-17 price no longer applies, so the hour range leaves out its
			// end and the 17-24 price is taken.
			Assert.Equal(1f + 0.2f * 10, cost("23456789", new DateTime(2005, 11, 7, 17, 0, 0), 600), 3);
			Assert.Equal(0.1f * 10, cost("23456789", new DateTime(2005, 11, 12, 9, 0, 0), 600), 3);
			// A holiday that falls on a weekday gets the 0xE0 rate, not the weekday rate.
			Assert.Equal(0.1f * 10, cost("23456789", new DateTime(2005, 12, 26, 9, 0, 0), 600), 3);
			// At 07:00 on a weekday no price covers the hour, so the cost is -1.
			Assert.Equal(-1f, cost("23456789", new DateTime(2005, 11, 7, 7, 0, 0), 600));
			// A 7-digit number matches neither the length-8 prices nor the 0046 prefix.
			Assert.Equal(-1f, cost("2345678", new DateTime(2005, 11, 7, 9, 0, 0), 600));
			// A duration of -1 gives no cost.
			Assert.Equal(-1f, cost("23456789", new DateTime(2005, 11, 7, 9, 0, 0), -1));
			// Five minutes less two free minutes: 0.5 to start plus 1 × 3.
			Assert.Equal(0.5f + 1f * 3, cost("004612345678", new DateTime(2005, 11, 7, 9, 0, 0), 300), 3);
			// 90 seconds fall within the free minutes, so only the start fee is charged.
			Assert.Equal(0.5f, cost("004612345678", new DateTime(2005, 11, 7, 9, 0, 0), 90), 3);
			// The 0046 price is valid only until the end of its year, and no other price matches
			// this number.
			Assert.Equal(-1f, cost("004612345678", new DateTime(2006, 1, 1, 9, 0, 0), 300));
		}

		[Fact]
		public void OnlyOutgoingCallsAreCharged()
		{
			Prices prices = new Prices();
			prices.mPrefixes.addPrice("", new Price("", DateTime.MinValue, DateTime.MaxValue, 1f, 0f, 0, 0, 24, 0xFF, 8));
			Calls calls = new Calls();
			calls.mOutgoingCalls = new[] { newCall("22334455", "23456789", new DateTime(2005, 11, 7), 60) };
			calls.mIncomingCalls = new[] { newCall("23456789", "22334455", new DateTime(2005, 11, 7), 60) };

			calls.updateCosts(prices);

			Assert.Equal(1f, calls.mOutgoingCalls[0].mCost, 3);
			// The incoming call keeps the cost -1 even though a price would match it.
			Assert.Equal(-1f, calls.mIncomingCalls[0].mCost);
		}

		[Fact]
		public void OneHourOffsetRepeatsGoAndTheFirstStoredStays()
		{
			DateTime ten = new DateTime(2005, 10, 30, 10, 0, 0);
			Calls calls = new Calls();
			// The second call is the first call moved back an hour, and it is dropped although it
			// is earlier. The call two hours on, the 61-second call and the other caller's call
			// are all kept.
			calls.mIncomingCalls = new[] {
				newCall("23456789", "22334455", ten, 60),
				newCall("23456789", "22334455", ten.AddHours(-1), 60),
				newCall("23456789", "22334455", ten.AddHours(2), 60),
				newCall("23456789", "22334455", ten.AddHours(1), 61),
				newCall("91234567", "22334455", ten.AddHours(1), 60) };
			// Both lost calls last -1, so the later one an hour on counts as a repeat and goes.
			calls.mLostCalls = new[] { newCall("23456789", "22334455", ten, -1), newCall("23456789", "22334455", ten.AddHours(1), -1) };

			calls.removeOneHourOffsetCalls();

			Assert.Equal(new[] { ten, ten.AddHours(2), ten.AddHours(1), ten.AddHours(1) }, calls.mIncomingCalls.Select(call => call.mBeginning));
			Assert.Equal(new[] { ten }, calls.mLostCalls.Select(call => call.mBeginning));
		}

		[Fact]
		public void PriceTrieFindsLengthPricesFirstThenTheLongestPrefix()
		{
			Prefix root = new Prefix();
			Price domestic = new Price("", DateTime.MinValue, DateTime.MaxValue, 1f, 0f, 0, 0, 24, 0x1F, 8);
			Price evening = new Price("", DateTime.MinValue, DateTime.MaxValue, 1f, 0f, 0, 17, 24, 0x1F, 8);
			Price nordic = new Price("004", DateTime.MinValue, DateTime.MaxValue, 1f, 0f, 0, 0, 24, 0xFF, -1);
			Price sweden = new Price("0046", DateTime.MinValue, DateTime.MaxValue, 1f, 0f, 0, 0, 24, 0xFF, -1);
			root.addPrice("", domestic);
			root.addPrice("", evening);
			root.addPrice("004", nordic);
			root.addPrice("0046", sweden);
			root.addPrice("004670", new Price("004670", DateTime.MinValue, DateTime.MaxValue, 2f, 0f, 0, 0, 24, 0xFF, -1));

			// 00461234 has 8 digits, so the length-8 prices win over the 0046 prefix. All of them
			// are returned, in the order they were added, whatever their hours.
			Assert.Equal(new[] { domestic, evening }, root.findPrice("00461234").Cast<Price>());
			// The longest stored prefix that starts the number wins. 004670 does not match 004612.
			Assert.Equal(new[] { sweden }, root.findPrice("004612345678").Cast<Price>());
			// 0046712345 shares 00467 with 004670 but not the whole prefix, so it falls back to
			// 0046.
			Assert.Equal(new[] { sweden }, root.findPrice("0046712345").Cast<Price>());
			Assert.Equal(new[] { nordic }, root.findPrice("0041").Cast<Price>());
			// No stored prefix starts 0012345, and its 7 digits match no length price.
			Assert.Null(root.findPrice("0012345"));
			// A leading + matches no prefix.
			Assert.Null(root.findPrice("+4612345678"));
			// A price with an empty prefix and length 8 carries the pattern xx xxx xxx as its
			// prefix.
			Assert.Equal("xx xxx xxx", domestic.mPrefix);
		}

		[Fact]
		public void DaysStringJoinsRunsOfDays()
		{
			// Bit 0 is Monday through bit 6 Sunday, and bit 7 is holidays, as the checks below
			// show.
			Func<byte, string> days = valid => new Price("1", DateTime.MinValue, DateTime.MaxValue, 0f, 0f, 0, 0, 24, valid, -1).getDaysString();

			Assert.Equal("Man-Fre", days(0x1F));
			// A run of two days is listed day by day, not joined into a range.
			Assert.Equal("Man, Tir", days(0x03));
			Assert.Equal("Ons", days(0x04));
			// 0xDF is Monday to Friday, then Sunday and holidays. The gap at Saturday splits the
			// runs.
			Assert.Equal("Man-Fre, Søn, Hellig", days(0xDF));
			Assert.Equal("Lør, Søn", days(0x60));
		}

		[Fact]
		public void ReportGroupsByMonthAndSortsWithinTheGroup()
		{
			DateTime november = new DateTime(2005, 11, 7, 10, 0, 0);
			CallsReportForm form = reportByMonth(newCall("22334455", "23456789", november.AddMonths(1), 60, 1f),
				newCall("22334455", "23456789", november, 60, 3f), newCall("22334455", "23456789", november.AddDays(1), 60, 2f));
			// The first sort key is the cost, applied inside each month group.
			get<ListBox>(form, "lbSort0").SelectedItem = "Kostnad";
			set(form, "mOwnNumbers", new ArrayList { "22334455" });
			set(form, "mOtherNumbers", new ArrayList { "23456789" });

			ArrayList report = (ArrayList)run(form, "makeReport", int.MaxValue);

			string[] lines = report.Cast<string>().Where(line => line.StartsWith("23456789") || line == "November" || line == "Desember")
				.Select(line => line.StartsWith("2") ? line.Substring(line.Length - 4) : line).ToArray();
			// The November calls cost 3 and 2 and come out as 2,00 then 3,00. The December call
			// follows under its own heading.
			Assert.Equal(new[] { "November", 2f.ToString("0.00"), 3f.ToString("0.00"), "Desember", 1f.ToString("0.00") }, lines);
		}

		[Fact]
		public void ReportOfIncomingAndLostCallsGoesByTheCaller()
		{
			DateTime november = new DateTime(2005, 11, 7, 10, 0, 0);
			Calls calls = new Calls();
			calls.mIncomingCalls = new[] { newCall("91234567", "22334455", november, 60),
				newCall("23456789", "11223344", november.AddDays(1), 120), newCall("23456789", "22334455", november.AddDays(2), 240) };
			calls.mLostCalls = new[] { newCall("24681357", "22334455", november.AddDays(3), -1) };
			CallsReportForm form = new CallsReportForm(calls, new PhoneBook());
			// The load handler fills the number lists that the filters below are taken from.
			run(form, "CallsReportForm_Load", null, EventArgs.Empty);
			get<DateTimePicker>(form, "dtpFrom").Value = new DateTime(2005, 1, 1);
			get<CheckBox>(form, "cbGroup0").Checked = true;
			get<ListBox>(form, "lbGroup0").SelectedItem = "Nummer";
			get<CheckBox>(form, "cbIncludeOutgoing").Checked = false;
			get<CheckBox>(form, "cbIncludeIncoming").Checked = true;
			get<CheckBox>(form, "cbIncludeLost").Checked = true;
			set(form, "mOwnNumbers", new ArrayList(get<ListBox>(form, "lbOwnNumbers").Items));
			set(form, "mOtherNumbers", new ArrayList(get<ListBox>(form, "lbOtherNumbers").Items));

			ArrayList report = (ArrayList)run(form, "makeReport", int.MaxValue);

			// Call lines by their number, sum lines by their duration.
			string[] lines = report.Cast<string>().Where(line => line.Length > 0 && char.IsDigit(line[0]) || line.StartsWith("Sum"))
				.Select(line => line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[line.StartsWith("Sum") ? 1 : 0]).ToArray();
			// Incoming calls come first, grouped by caller: 23456789 twice, totalling 120 + 240 s
			// = 00:06:00, then 91234567 with 00:01:00 and a 00:07:00 sum for them all. The lost
			// call follows, adding no time, and the last sum is the total of 00:07:00.
			Assert.Equal(new[] { "23456789", "23456789", "00:06:00", "91234567", "00:01:00", "00:07:00",
				"24681357", "00:00:00", "00:00:00", "00:07:00" }, lines);
		}

		[Fact]
		public void FailedFetchesKeepTheOldPricesAndRefuseTheLogin()
		{
			Prices prices = new Prices();
			prices.mPrefixes.addPrice("0046", new Price("0046", DateTime.MinValue, DateTime.MaxValue, 2f, 0f, 0, 0, 24, 0xFF, -1));
			// A proxy at port 1 on the local host cannot be reached, so every web request fails.
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 1);

			prices.update();

			// The failed update keeps the one stored price for 46.
			Assert.Single(prices.getPrices("46"));
			Assert.False(new RenreniaGrabber("ola", "hemmelig", "22334455").login());
			// A failed fetch gives an empty call log rather than an error.
			Assert.Equal(0, new RenreniaGrabber("ola", "hemmelig", "22334455").getCalls().countCalls());
		}
	}
}
