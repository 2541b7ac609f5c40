using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GlacialComponents.Controls;

// The program reads and writes its files in the current folder, which is one for the process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SelraTra.Tests
{
	/// <summary>
	/// Runs each test in a new temporary folder, the program's current folder, with the stand-in
	/// sites as the web proxy.
	/// </summary>
	public abstract class ProgramTest : IDisposable
	{
		protected static readonly int SitesPort = startSites();
		private readonly string mOldFolder = Environment.CurrentDirectory;
		private readonly string mFolder = Path.Combine(Path.GetTempPath(), "SelraTra." + Guid.NewGuid().ToString("N"));

		protected ProgramTest()
		{
			Directory.CreateDirectory(mFolder);
			Environment.CurrentDirectory = mFolder;
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", SitesPort);
			new Settings();
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = mOldFolder;
			Directory.Delete(mFolder, true);
		}

		private static int startSites()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Sites.start(port);
			return port;
		}

		private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		protected static T get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, All).GetValue(target);
		}

		protected static void set(object target, string field, object value)
		{
			target.GetType().GetField(field, All).SetValue(target, value);
		}

		protected static object run(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, All).Invoke(target, args);
		}

		/// <summary>
		/// The main form after its Load handler: files read from the current folder. It has its
		/// window handle, which the updates' Invoke needs.
		/// </summary>
		protected static MainForm startMainForm()
		{
			MainForm form = new MainForm();
			run(form, "MainForm_Load", null, EventArgs.Empty);
			IntPtr handle = form.Handle;
			return form;
		}

		/// <summary>
		/// Runs an update from its menu item's handler and waits, taking the window's messages, until
		/// it is done and the update menus are usable again.
		/// </summary>
		/// <returns>The threads the status bar was changed on.</returns>
		protected static ArrayList updateFromMenu(MainForm form, string handler)
		{
			ArrayList threads = new ArrayList();
			get<StatusBar>(form, "statusBar").TextChanged += delegate { threads.Add(Thread.CurrentThread); };

			run(form, handler, null, EventArgs.Empty);
			for (int i = 0; i < 400 && (get<bool>(form, "mIsUpdating") || !get<MenuItem>(form, "menuItemUpdateCalls").Enabled); i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return threads;
		}

		/// <summary>
		/// The main form with the stand-in account's user name and phone number, and the password.
		/// </summary>
		protected static MainForm startWithAccount(string password)
		{
			MainForm form = startMainForm();
			Settings settings = get<Settings>(form, "mSettings");
			settings.mUserName = "ola";
			settings.mPassword = password;
			settings.mPhoneNo = "22334455";
			return form;
		}

		/// <summary>
		/// The calls report form, loaded, for these outgoing calls from 2005 on, grouped by month.
		/// </summary>
		protected static CallsReportForm reportByMonth(params Call[] outgoing)
		{
			Calls calls = new Calls();
			calls.mOutgoingCalls = outgoing;
			CallsReportForm form = new CallsReportForm(calls, new PhoneBook());
			run(form, "CallsReportForm_Load", null, EventArgs.Empty);
			get<DateTimePicker>(form, "dtpFrom").Value = new DateTime(2005, 1, 1);
			get<CheckBox>(form, "cbGroup0").Checked = true;
			get<ListBox>(form, "lbGroup0").SelectedItem = "Måned";
			return form;
		}

		/// <summary>
		/// Answers the next dialog of type T that opens: the action, then the result closes it. A
		/// timer finds it, since a dialog opened while DoEvents runs gets no Idle event under Mono.
		/// </summary>
		protected static void answerDialog<T>(Action<T> action, DialogResult result) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && !(form is MainForm))
					{
						timer.Dispose();
						action((T)form);
						form.DialogResult = result;
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// A left click on a list: row -1 is the header, x picks the column.
		/// </summary>
		protected static void click(GlacialList list, int row, int x)
		{
			typeof(GlacialList).GetMethod("OnMouseDown", All).Invoke(list, new object[] {
				new MouseEventArgs(MouseButtons.Left, 1, x, (row + 1) * list.ItemHeight + 2, 0) });
		}

		protected static string[] column(GlacialList list, int index)
		{
			string[] cells = new string[list.Items.Count];
			for (int row = 0; row < cells.Length; row++)
				cells[row] = list.Items[row].SubItems[index].Text;
			return cells;
		}

		protected static Call newCall(string from, string to, DateTime beginning, int seconds, float cost = -1)
		{
			Call call = new Call();
			call.mCost = cost;
			call.mFrom = from;
			call.mTo = to;
			call.mBeginning = beginning;
			call.mEnd = seconds < 0 ? DateTime.MaxValue : beginning.AddSeconds(seconds);
			return call;
		}

		protected static PhoneBookEntry newEntry(string number, string name)
		{
			PhoneBookEntry entry = new PhoneBookEntry(number);
			entry.mName = name;
			return entry;
		}
	}
}
