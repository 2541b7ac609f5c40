/*
 * Drives the program through its forms' own handlers. Each test saves the files the program reads
 * at start, or lets it create them, then starts the main form or a report form and checks the
 * lists, dialogs and files that result. A dialog's answer is registered with answerDialog before
 * the handler that opens it runs. Members are reached by name through get, set and run. All data
 * files are read from and written to the working directory, so a test's files must be saved before
 * its form starts.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GlacialComponents.Controls;
using Xunit;

namespace SelraTra.Tests
{
	/// <summary>
	/// One test a job of shared/JOBS.md, through the program's own handlers.
	/// </summary>
	public class JobTests : ProgramTest
	{
		/// <summary>
		/// A weekday at 10:00. The saveFiles price covers every day and hour, so calls made at this
		/// time are always priced. Tests add days to it to set the order of calls.
		/// </summary>
		private static readonly DateTime Monday = new DateTime(2005, 11, 7, 10, 0, 0);

		/// <summary>
		/// Saves a call log, a phone book and a price list of 0,50 a minute and 1,00 to start for
		/// 8-digit numbers, as the program finds them at start.
		/// </summary>
		private static void saveFiles(Calls calls, params PhoneBookEntry[] entries)
		{
			calls.save();
			PhoneBook book = new PhoneBook();
			foreach (PhoneBookEntry entry in entries)
				book[entry.mPhoneNumber] = entry;
			book.save();
			Prices prices = new Prices();
			// The empty prefix with length 8 matches every 8-digit number and no other number.
			// 0xFF covers all days and holidays, and hours 0 to 24. Worked example: a 120-second
			// call costs 1 + 0.5 × 2 = 2,00.
			prices.mPrefixes.addPrice("", new Price("", DateTime.MinValue, DateTime.MaxValue, 0.5f, 1f, 0, 0, 24, 0xFF, 8));
			prices.save();
		}

		/// <summary>
		/// Sets the three arrays exactly as given, so a test controls what is stored.
		/// </summary>
		private static Calls callsOf(Call[] outgoing, Call[] incoming, Call[] lost)
		{
			Calls calls = new Calls();
			calls.mOutgoingCalls = outgoing;
			calls.mIncomingCalls = incoming;
			calls.mLostCalls = lost;
			return calls;
		}

		[Fact]
		public void StartListsTheCallsNewestFirstWithNamesAndCosts()
		{
			saveFiles(callsOf(
				new[] { newCall("22334455", "23456789", Monday, 120), newCall("22334455", "0046123456", Monday.AddDays(2), 60) },
				new[] { newCall("23456789", "22334455", Monday.AddDays(1), 60) }, new Call[0]),
				newEntry("23456789", "Ola Nordmann"));

			GlacialList calls = get<GlacialList>(startMainForm(), "lvCalls");

			// Rows come newest first: the outgoing call two days on, then the incoming call a day
			// on, then the first outgoing call.
			Assert.Equal(new[] { "U", "I", "U" }, column(calls, 0));
			// Column 4 holds the called number and column 3 the caller. A number that is in the
			// phone book shows as "(number) name".
			Assert.Equal(new[] { "0046123456", "22334455", "(23456789) Ola Nordmann" }, column(calls, 4));
			Assert.Equal("(23456789) Ola Nordmann", calls.Items[1].SubItems[3].Text);
			// Only the 8-digit outgoing call has a price: 1 + 0.5 × 2 = 2,00. The 10-digit number
			// matches no price, and the incoming call is not charged. Both of these show 0,00.
			Assert.Equal(new[] { "0,00", "0,00", "2,00" }, column(calls, 5));
		}

		[Fact]
		public void FirstStartCreatesTheFilesAndFillsTheCountryList()
		{
			// No files are saved first, so this start must write all four files.
			MainForm form = startMainForm();

			foreach (string file in new[] { "Settings.xml", "Calls.xml", "PhoneBook.xml", "Prices.xml" })
				Assert.True(File.Exists(file), file);
			// The country list is filled even though no price list was saved beforehand.
			Assert.Contains("Storbritannia", get<ListBox>(form, "lbCountry").Items.Cast<string>());
		}

		[Fact]
		public void UpdateCallsMergesTheAccountsCallsAndLooksUpTheirNumbers()
		{
			MainForm form = startWithAccount("hemmelig");

			// Running the update twice checks the merge: fetching the same log a second time must
			// add no calls.
			run(form, "updateCalls");
			run(form, "updateCalls");

			// The stand-in's log: 10 outgoing, 5 incoming of which one an hour-offset repeat, 3 lost.
			Calls calls = Calls.load();
			Assert.Equal(new[] { 10, 4, 3 }, new[] { calls.mOutgoingCalls.Length, calls.mIncomingCalls.Length, calls.mLostCalls.Length });
			// A lost call has no end; it is stored as DateTime.MaxValue.
			Assert.Equal(DateTime.MaxValue, calls.mLostCalls[0].mEnd);
			// 17 = 10 + 4 + 3, so every kept call is listed once.
			Assert.Equal(17, get<GlacialList>(form, "lvCalls").Items.Count);
			// The numbers of fetched calls are looked up, so the called number gets a name in the
			// phone book.
			Assert.Equal("Ola Nordmann", PhoneBook.load()["23456789"].mName);
		}

		[Fact]
		public void AWrongPasswordShowsTheErrorAndLeavesTheUpdateMenusUsable()
		{
			MainForm form = startWithAccount("feil");
			string caption = null;
			// The error box is answered before the menu handler runs. Its caption is kept for the
			// check below.
			answerDialog<Form>(dialog => caption = dialog.Text, DialogResult.OK);

			ArrayList threads = updateFromMenu(form, "menuItemUpdateCalls_Click");

			Assert.Equal("Feilmelding", caption);
			Assert.Equal(new[] { Thread.CurrentThread }, threads.Cast<Thread>().Distinct());
			// The grabber refuses this password on its own, so the error comes from the login.
			Assert.False(new RenreniaGrabber("ola", "feil", "22334455").login());
			// After the failure the menu item is enabled again and mIsUpdating is cleared, so a
			// new update can start.
			Assert.True(get<MenuItem>(form, "menuItemUpdateCalls").Enabled);
			Assert.False(get<bool>(form, "mIsUpdating"));
		}

		[Fact]
		public void UpdatePricesSavesRenreniasPriceListAndClearsThePriceView()
		{
			MainForm form = startMainForm();

			ArrayList threads = updateFromMenu(form, "menuItemUpdatePrices_Click");

			Assert.Equal(new[] { Thread.CurrentThread }, threads.Cast<Thread>().Distinct());
			// The first price stored under the country code 46 carries the fetched rate of 0.89.
			Price sweden = (Price)Prices.load().getPrices("46")[0];
			Assert.Equal(0.89f, sweden.mPrice);
			// The price view holds no rows after the update.
			Assert.Equal(0, get<GlacialList>(form, "lvPrices").Items.Count);
		}

		[Fact]
		public void UpdatePhoneBookFillsEntriesFromBothDirectoriesAndPassesEditedOnesOverUnlessAsked()
		{
			PhoneBookEntry edited = newEntry("22334455", "Meg selv");
			edited.mEdited = true;
			// Four blank entries and one entry edited by hand. While the question below is
			// answered No, the edited entry must come through unchanged.
			saveFiles(new Calls(), new PhoneBookEntry("23456789"), new PhoneBookEntry("22998877"),
				new PhoneBookEntry("91234567"), new PhoneBookEntry("24681357"), edited);
			MainForm form = startMainForm();
			// Answering No declines overwriting entries that were edited by hand.
			answerDialog<Form>(dialog => { }, DialogResult.No);

			ArrayList threads = updateFromMenu(form, "menuItemUpdatePhoneBook_Click");

			Assert.Equal(new[] { Thread.CurrentThread }, threads.Cast<Thread>().Distinct());
			PhoneBook book = PhoneBook.load();
			PhoneBookEntry first = book["23456789"], noStreet = book["22998877"], second = book["91234567"];
			Assert.Equal(new[] { "Ola Nordmann", "Storgata 1", "0150", "Oslo" }, new[] { first.mName, first.mAddress, first.mPostalCode, first.mCity });
			// The directory result for 22998877 has no street, so mAddress stays null rather than
			// becoming an empty string.
			Assert.Equal(new[] { "Kari Hansen", null, "5003", "Bergen" }, new[] { noStreet.mName, noStreet.mAddress, noStreet.mPostalCode, noStreet.mCity });
			Assert.Equal(new[] { "Per Ås", "Kirkeveien 12", "0368", "Oslo" }, new[] { second.mName, second.mAddress, second.mPostalCode, second.mCity });
			// A number that no directory knows is flagged mNotFound and kept in the book.
			Assert.True(book["24681357"].mNotFound);
			Assert.Equal("Meg selv", book["22334455"].mName);
			Assert.Equal(5, get<GlacialList>(form, "lvPhoneBook").Items.Count);

			set(form, "mUpdateAllPhoneBookEntries", true);
			run(form, "updatePhoneBook");

			Assert.Equal("Ærlig Østby", PhoneBook.load()["22334455"].mName);
		}

		[Fact]
		public void ShowMenuSwitchesThePanelAndTheCheck()
		{
			MainForm form = new MainForm();
			form.Show();

			// Handlers are called with a null sender and empty arguments, so they must not depend
			// on either.
			run(form, "menuItemShowPrices_Click", null, EventArgs.Empty);

			Assert.True(get<Panel>(form, "panelPrices").Visible);
			Assert.False(get<Panel>(form, "panelCalls").Visible);
			Assert.True(get<MenuItem>(form, "menuItemShowPrices").Checked);
			Assert.False(get<MenuItem>(form, "menuItemShowCalls").Checked);
			form.Dispose();
		}

		[Fact]
		public void ChoosingACountryListsItsPricesWithDaysAndOldOnesInRed()
		{
			Prices prices = new Prices();
			// The first 0044 price has already ended and the second is current. The 00967 price
			// belongs to another country.
			prices.mPrefixes.addPrice("0044", new Price("0044", DateTime.MinValue, new DateTime(2005, 12, 31), 1.49f, 0.89f, 0, 0, 24, 0x1F, -1));
			prices.mPrefixes.addPrice("0044", new Price("0044", new DateTime(2006, 1, 1), DateTime.MaxValue, 1.29f, 0.89f, 0, 8, 17, 0x1F, -1));
			prices.mPrefixes.addPrice("00967", new Price("00967", DateTime.MinValue, DateTime.MaxValue, 2.49f, 0.89f, 0, 0, 24, 0xFF, -1));
			prices.save();
			MainForm form = startMainForm();

			get<ListBox>(form, "lbCountry").SelectedItem = "Storbritannia";

			GlacialList list = get<GlacialList>(form, "lvPrices");
			Assert.Equal(new[] { "0044", "0044" }, column(list, 0));
			// The days mask 0x1F is shown as the range Man-Fre.
			Assert.Equal(new[] { "Man-Fre", "Man-Fre" }, column(list, 6));
			Assert.Equal(new[] { "-", "8" }, new[] { list.Items[0].SubItems[4].Text, list.Items[1].SubItems[7].Text });
			// A price whose end has passed gets the red background; the current price keeps
			// Color.Empty.
			Assert.Equal(Color.FromArgb(255, 220, 220), list.Items[0].BackColor);
			Assert.Equal(Color.Empty, list.Items[1].BackColor);

			// Choosing another country replaces the rows rather than adding to them.
			get<ListBox>(form, "lbCountry").SelectedItem = "Yemen";
			Assert.Equal(new[] { "00967" }, column(list, 0));
		}

		[Fact]
		public void EditingANumberSavesItAndShowsTheNameInTheCalls()
		{
			saveFiles(callsOf(new[] { newCall("22334455", "23456789", Monday, 60) }, new Call[0], new Call[0]), new PhoneBookEntry("23456789"));
			MainForm form = startMainForm();
			// The click on row 0 selects the entry that the edit handler opens.
			click(get<GlacialList>(form, "lvPhoneBook"), 0, 10);
			answerDialog<PhoneBookForm>(dialog => dialog.tbName.Text = "Nytt Navn", DialogResult.OK);

			run(form, "menuItemPhoneBookEdit_Click", null, EventArgs.Empty);

			Assert.True(PhoneBook.load()["23456789"].mEdited);
			// The new name reaches the calls list as soon as the dialog returns OK.
			Assert.Equal("(23456789) Nytt Navn", get<GlacialList>(form, "lvCalls").Items[0].SubItems[4].Text);
		}

		[Fact]
		public void CopyPutsTheClickedCellOrTheSelectedRowsOnTheClipboard()
		{
			saveFiles(new Calls(), newEntry("23456789", "Ola Nordmann"));
			MainForm form = startMainForm();
			// The click at x 100 lands in the name column, and Copy Cell takes that clicked cell.
			click(get<GlacialList>(form, "lvPhoneBook"), 0, 100);

			run(form, "menuItemPhoneBookCopyCell_Click", null, EventArgs.Empty);
			Assert.Equal("Ola Nordmann", Clipboard.GetText());

			run(form, "menuItemPhoneBookCopyRow_Click", null, EventArgs.Empty);
			// A row is copied as its cells joined by tabs and ended by a newline. Empty cells keep
			// their tabs.
			Assert.Equal("23456789\tOla Nordmann\t\t\t\t\n", Clipboard.GetText());
		}

		[Fact]
		public void ClickingTheCostHeaderSortsByCostAsNumbersThenReversed()
		{
			saveFiles(callsOf(new[] { newCall("22334455", "23456789", Monday, 1800), newCall("22334455", "23456789", Monday.AddDays(1), 240) },
				new Call[0], new Call[0]));
			GlacialList calls = get<GlacialList>(startMainForm(), "lvCalls");
			// The first five column widths add up to 675. Adding 20 puts the click inside the cost
			// column.
			int costColumn = 35 + 115 + 65 + 230 + 230 + 20;

			// The row -1 click is on the header. 1800 s costs 1 + 0.5 × 30 = 16,00 and 240 s costs
			// 1 + 0.5 × 4 = 3,00. As numbers, 3,00 sorts first; as text, 16,00 would.
			click(calls, -1, costColumn);
			Assert.Equal(new[] { "3,00", "16,00" }, column(calls, 5));

			// A second click on the column that is already sorted reverses the direction.
			click(calls, -1, costColumn);
			Assert.Equal(new[] { "16,00", "3,00" }, column(calls, 5));
		}

		[Fact]
		public void CallsReportShowsPagesGroupSumsAndTotalAsPlainTextWithoutAPrinter()
		{
			// Two calls a month apart, with the costs 2 and 1.5 given directly.
			CallsReportForm form = reportByMonth(newCall("22334455", "23456789", Monday, 120, 2f),
				newCall("22334455", "23456789", Monday.AddMonths(1), 60, 1.5f));
			string[] shown = null;
			// The report's lines are taken only when its text box is visible. Otherwise shown is
			// an empty array and the checks fail.
			answerDialog<ReportForm>(report => shown = get<TextBox>(report, "tbReport").Visible ? get<TextBox>(report, "tbReport").Lines : new string[0], DialogResult.OK);

			run(form, "bShowReport_Click", null, EventArgs.Empty);

			Assert.EndsWith("Side 1 av 1", shown[0]);
			Assert.Contains("November", shown);
			Assert.Contains("Desember", shown);
			// The Sum lines are each month's sum, 2,00 and then 1,50, followed by 3,50 twice as
			// the sums over both months. The amount sits in the last six characters of each line.
			Assert.Equal(new[] { 2f, 1.5f, 3.5f, 3.5f }.Select(sum => sum.ToString("0.00")),
				shown.Where(line => line.StartsWith("Sum")).Select(line => line.Substring(line.Length - 6).Trim()));

			// With 10 as makeReport's argument instead of int.MaxValue, the report breaks into
			// several pages. Each page starts with a SelraTra header line that counts "Side n av
			// total".
			string[] headers = ((ArrayList)run(form, "makeReport", 10)).Cast<string>().Where(line => line.StartsWith("SelraTra")).ToArray();
			Assert.True(headers.Length > 1);
			Assert.EndsWith("Side 1 av " + headers.Length, headers[0]);
			Assert.EndsWith("Side " + headers.Length + " av " + headers.Length, headers.Last());
		}

		[Fact]
		public void OptionsAreFilledFromSettingsAndSavedOnOk()
		{
			// As saved before the password was protected: in clear text.
			File.WriteAllText("Settings.xml", "<Settings><mUserName>ola</mUserName><mPassword>gammelt</mPassword>" +
				"<mUpdateCalls>true</mUpdateCalls><mWindowSettingsArray /></Settings>");
			MainForm form = startMainForm();
			string shownUser = null, shownPassword = null;
			bool shownUpdateCalls = false;
			// The dialog first records what it was filled with, then changes the password, the
			// phone number and one box before OK.
			answerDialog<SettingsForm>(dialog =>
			{
				shownUser = dialog.tbUserName.Text;
				shownPassword = dialog.tbPassword.Text;
				shownUpdateCalls = dialog.cbUpdateCalls.Checked;
				dialog.tbPassword.Text = "hemmelig";
				dialog.tbPhoneNo.Text = "22334455";
				dialog.cbMarkLostCalls.Checked = true;
			}, DialogResult.OK);

			run(form, "menuItemOptions_Click", null, EventArgs.Empty);

			Assert.Equal(new[] { "ola", "gammelt" }, new[] { shownUser, shownPassword });
			Assert.True(shownUpdateCalls);
			// The new password is stored in a form that does not contain its clear text, yet
			// Settings.load gives it back unchanged.
			Assert.DoesNotContain("hemmelig", File.ReadAllText("Settings.xml"));
			Settings saved = Settings.load();
			Assert.Equal(new[] { "ola", "hemmelig", "22334455" }, new[] { saved.mUserName, saved.mPassword, saved.mPhoneNo });
			// Boxes that were not touched keep their values: mUpdateCalls comes from the file, and
			// mMarkTodaysCalls stays false.
			Assert.True(saved.mMarkLostCalls && saved.mUpdateCalls && !saved.mMarkTodaysCalls);
		}

		[Fact]
		public void MarkingGivesLostAndTodaysCallsTheirOwnBackground()
		{
			Settings settings = new Settings();
			settings.mMarkLostCalls = true;
			settings.mMarkTodaysCalls = true;
			settings.save();
			// The first call is at 01:00 today, so it counts as today's call. The lost call is a
			// day after the older outgoing call.
			saveFiles(callsOf(new[] { newCall("22334455", "23456789", DateTime.Today.AddHours(1), 60), newCall("22334455", "23456789", Monday, 60) },
				new Call[0], new[] { newCall("23456789", "22334455", Monday.AddDays(1), -1) }));

			GlacialList calls = get<GlacialList>(startMainForm(), "lvCalls");

			// Rows are newest first: today's call is yellow, the lost call red, and the older call
			// keeps Color.Empty.
			Assert.Equal(new[] { Color.FromArgb(255, 255, 192), Color.FromArgb(255, 220, 220), Color.Empty },
				Enumerable.Range(0, calls.Items.Count).Select(row => calls.Items[row].BackColor));
		}

		[Fact]
		public void ExitSavesTheLayoutAndTheNextStartRestoresIt()
		{
			MainForm form = new MainForm();
			form.Show();
			// The column width and the form width are changed by hand; the exit handler must then
			// save them.
			get<GlacialList>(form, "lvCalls").Columns[3].Width = 300;
			form.Width = 700;

			run(form, "menuItemExit_Click", null, EventArgs.Empty);

			MainForm next = startMainForm();
			Assert.Equal(300, get<GlacialList>(next, "lvCalls").Columns[3].Width);
			Assert.Equal(700, next.Width);
		}

		[Fact]
		public void NumbersInTagsAreCleanedOnceAndTheFlagIsKept()
		{
			// Both the call log and the phone book hold the number wrapped in a tag.
			saveFiles(callsOf(new[] { newCall("22334455", "<b>23456789</b>", Monday, 60) }, new Call[0], new Call[0]),
				new PhoneBookEntry("<b>23456789</b>"));

			startMainForm();

			Assert.Equal("23456789", Calls.load().mOutgoingCalls[0].mTo);
			Assert.NotNull(PhoneBook.load()["23456789"]);
			// The cleanup records that it ran by setting mFixedJavascriptNumbers.
			Assert.True(Settings.load().mFixedJavascriptNumbers);

			// A tagged number saved after the flag is set stays as it is, because the cleanup runs
			// only once.
			callsOf(new[] { newCall("22334455", "<b>24681357</b>", Monday, 60) }, new Call[0], new Call[0]).save();
			startMainForm();
			Assert.Equal("<b>24681357</b>", Calls.load().mOutgoingCalls[0].mTo);
		}

		[Fact]
		public void AboutShowsTheVersion()
		{
			MainForm form = startMainForm();
			string text = null;
			answerDialog<AboutForm>(dialog => text = dialog.Controls.Cast<Control>().First(c => c is Label).Text, DialogResult.OK);

			run(form, "menuItemHelpAbout_Click", null, EventArgs.Empty);

			// The first label of the About box begins with the version text.
			Assert.StartsWith("SelraTra versjon 0.62", text);
		}

		[Fact]
		public void HelpFileHoldsTheTopicOfEachForm()
		{
			byte[] help = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.chm"));
			// The help file's bytes are searched as UTF-8 text for each form's topic name.
			string names = System.Text.Encoding.UTF8.GetString(help);

			foreach (Form form in new Form[] { new MainForm(), new CallsReportForm(), new ReportForm() })
			{
				HelpProvider provider = get<HelpProvider>(form, "helpProvider");
				string keyword = provider.GetHelpKeyword(form);
				Assert.Equal("Help.chm", provider.HelpNamespace);
				// The keyword is file::topic, and only the part after :: is searched for.
				Assert.Contains(keyword.Substring(keyword.IndexOf("::") + 2), names);
			}
		}
	}
}
