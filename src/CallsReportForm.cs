/*
 * Lets the user choose a period, grouping and sort keys, a filter on own and other numbers, and
 * which call kinds and sums to show, then builds a paged plain-text call report from that choice.
 * On Load the number lists are filled from the calls, other numbers get phone book names, and the
 * saved control state is restored over the designer defaults. The report button turns the selected
 * list entries into bare numbers and hands makeReport to ReportForm as a delegate. makeReport
 * builds one comparer for sorting and one for detecting group changes, then renders each call kind
 * through makeCallLines, makeCallLine and makeSummary into one list of lines. All of that goes
 * through addLine, which inserts a page header whenever the line count reaches a page boundary; a
 * final pass writes the page numbers into those headers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SelraTra
{
	/// <summary>
	/// Summary description for CallsReportForm.
	/// </summary>
	public class CallsReportForm : System.Windows.Forms.Form
	{
		#region constructors

		public CallsReportForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The calls and phone book are kept for the Load handler and for makeReport. Index 0 of
		/// lbSort0 is "Dato", so date becomes the default first sort key, matching cbSort0, which
		/// the designer checks.
		/// </summary>
		public CallsReportForm(Calls calls, PhoneBook phoneBook)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			mCalls = calls;
			mPhoneBook = phoneBook;

			// Initialize the ui
			lbSort0.SelectedIndex = 0;
		}

		#endregion

		#region dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not when called from the
			// finalizer.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region designer members

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button bShowReport;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.ListBox lbGroup0;
		private System.Windows.Forms.ListBox lbGroup1;
		private System.Windows.Forms.ListBox lbGroup2;
		private System.Windows.Forms.CheckBox cbGroup0;
		private System.Windows.Forms.CheckBox cbGroup1;
		private System.Windows.Forms.CheckBox cbGroup2;
		private System.Windows.Forms.CheckBox cbSort0;
		private System.Windows.Forms.ListBox lbSort0;
		private System.Windows.Forms.ListBox lbSort1;
		private System.Windows.Forms.ListBox lbSort2;
		private System.Windows.Forms.CheckBox cbSort1;
		private System.Windows.Forms.CheckBox cbSort2;
		private System.Windows.Forms.CheckBox cbIncludeTime;
		private System.Windows.Forms.CheckBox cbIncludeDuration;
		private System.Windows.Forms.CheckBox cbIncludeCost;
		private System.Windows.Forms.CheckBox cbIncludeIncoming;
		private System.Windows.Forms.CheckBox cbIncludeOutgoing;
		private System.Windows.Forms.CheckBox cbIncludeLost;
		private System.Windows.Forms.CheckBox cbIncludeSumByGroup;
		private System.Windows.Forms.CheckBox cbIncludeTotalSum;
		private System.Windows.Forms.CheckBox cbIncludeNumber;
		private System.Windows.Forms.CheckBox cbIncludeName;
		private System.Windows.Forms.CheckBox cbIncludeOwnNumber;
		private System.Windows.Forms.CheckBox cbIncludeOwnName;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lbOwnNumbers;
		private System.Windows.Forms.ListBox lbOtherNumbers;
		private System.Windows.Forms.CheckBox cbIncludeFreeCalls;
		/// <summary>
		/// The controls whose values are persisted between sessions; it is filled in the Load
		/// handler, so loadSettings and saveSettings depend on Load having run.
		/// </summary>
		private System.ComponentModel.Component[] mUserComponents;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CallsReportForm));
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbGroup2 = new System.Windows.Forms.CheckBox();
			this.cbGroup1 = new System.Windows.Forms.CheckBox();
			this.cbGroup0 = new System.Windows.Forms.CheckBox();
			this.lbGroup2 = new System.Windows.Forms.ListBox();
			this.lbGroup1 = new System.Windows.Forms.ListBox();
			this.lbGroup0 = new System.Windows.Forms.ListBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbSort2 = new System.Windows.Forms.CheckBox();
			this.cbSort1 = new System.Windows.Forms.CheckBox();
			this.lbSort2 = new System.Windows.Forms.ListBox();
			this.lbSort1 = new System.Windows.Forms.ListBox();
			this.lbSort0 = new System.Windows.Forms.ListBox();
			this.cbSort0 = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cbIncludeTotalSum = new System.Windows.Forms.CheckBox();
			this.cbIncludeSumByGroup = new System.Windows.Forms.CheckBox();
			this.cbIncludeLost = new System.Windows.Forms.CheckBox();
			this.cbIncludeOutgoing = new System.Windows.Forms.CheckBox();
			this.cbIncludeIncoming = new System.Windows.Forms.CheckBox();
			this.cbIncludeCost = new System.Windows.Forms.CheckBox();
			this.cbIncludeOwnName = new System.Windows.Forms.CheckBox();
			this.cbIncludeOwnNumber = new System.Windows.Forms.CheckBox();
			this.cbIncludeName = new System.Windows.Forms.CheckBox();
			this.cbIncludeDuration = new System.Windows.Forms.CheckBox();
			this.cbIncludeTime = new System.Windows.Forms.CheckBox();
			this.cbIncludeNumber = new System.Windows.Forms.CheckBox();
			this.bShowReport = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.lbOtherNumbers = new System.Windows.Forms.ListBox();
			this.lbOwnNumbers = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cbIncludeFreeCalls = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// dtpTo
			// 
			this.dtpTo.Location = new System.Drawing.Point(208, 32);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(184, 20);
			this.dtpTo.TabIndex = 1;
			// 
			// dtpFrom
			// 
			this.dtpFrom.Location = new System.Drawing.Point(16, 32);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(184, 20);
			this.dtpFrom.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Fra";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(208, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Til";
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Help.chm";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbGroup2);
			this.groupBox1.Controls.Add(this.cbGroup1);
			this.groupBox1.Controls.Add(this.cbGroup0);
			this.groupBox1.Controls.Add(this.lbGroup2);
			this.groupBox1.Controls.Add(this.lbGroup1);
			this.groupBox1.Controls.Add(this.lbGroup0);
			this.groupBox1.Location = new System.Drawing.Point(8, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 136);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Gruppering";
			// 
			// cbGroup2
			// 
			this.cbGroup2.Location = new System.Drawing.Point(272, 16);
			this.cbGroup2.Name = "cbGroup2";
			this.cbGroup2.Size = new System.Drawing.Size(96, 16);
			this.cbGroup2.TabIndex = 5;
			this.cbGroup2.Text = "til slutt etter";
			// 
			// cbGroup1
			// 
			this.cbGroup1.Location = new System.Drawing.Point(144, 16);
			this.cbGroup1.Name = "cbGroup1";
			this.cbGroup1.Size = new System.Drawing.Size(88, 16);
			this.cbGroup1.TabIndex = 4;
			this.cbGroup1.Text = "og så etter";
			// 
			// cbGroup0
			// 
			this.cbGroup0.Location = new System.Drawing.Point(16, 16);
			this.cbGroup0.Name = "cbGroup0";
			this.cbGroup0.Size = new System.Drawing.Size(128, 16);
			this.cbGroup0.TabIndex = 3;
			this.cbGroup0.Text = "Grupper først etter";
			// 
			// lbGroup2
			// 
			this.lbGroup2.Items.AddRange(new object[] {
														  "Måned",
														  "Kvartal",
														  "År",
														  "Nummer"});
			this.lbGroup2.Location = new System.Drawing.Point(272, 40);
			this.lbGroup2.Name = "lbGroup2";
			this.lbGroup2.Size = new System.Drawing.Size(120, 82);
			this.lbGroup2.TabIndex = 2;
			// 
			// lbGroup1
			// 
			this.lbGroup1.Items.AddRange(new object[] {
														  "Måned",
														  "Kvartal",
														  "År",
														  "Nummer"});
			this.lbGroup1.Location = new System.Drawing.Point(144, 40);
			this.lbGroup1.Name = "lbGroup1";
			this.lbGroup1.Size = new System.Drawing.Size(120, 82);
			this.lbGroup1.TabIndex = 1;
			// 
			// lbGroup0
			// 
			this.lbGroup0.Items.AddRange(new object[] {
														  "Måned",
														  "Kvartal",
														  "År",
														  "Nummer"});
			this.lbGroup0.Location = new System.Drawing.Point(16, 40);
			this.lbGroup0.Name = "lbGroup0";
			this.lbGroup0.Size = new System.Drawing.Size(120, 82);
			this.lbGroup0.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbSort2);
			this.groupBox2.Controls.Add(this.cbSort1);
			this.groupBox2.Controls.Add(this.lbSort2);
			this.groupBox2.Controls.Add(this.lbSort1);
			this.groupBox2.Controls.Add(this.lbSort0);
			this.groupBox2.Controls.Add(this.cbSort0);
			this.groupBox2.Location = new System.Drawing.Point(8, 224);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(408, 136);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Sortering";
			// 
			// cbSort2
			// 
			this.cbSort2.Location = new System.Drawing.Point(272, 16);
			this.cbSort2.Name = "cbSort2";
			this.cbSort2.Size = new System.Drawing.Size(96, 16);
			this.cbSort2.TabIndex = 5;
			this.cbSort2.Text = "til slutt etter";
			// 
			// cbSort1
			// 
			this.cbSort1.Location = new System.Drawing.Point(152, 16);
			this.cbSort1.Name = "cbSort1";
			this.cbSort1.Size = new System.Drawing.Size(88, 16);
			this.cbSort1.TabIndex = 4;
			this.cbSort1.Text = "og så etter";
			// 
			// lbSort2
			// 
			this.lbSort2.Items.AddRange(new object[] {
														 "Dato",
														 "Varighet",
														 "Kostnad"});
			this.lbSort2.Location = new System.Drawing.Point(272, 40);
			this.lbSort2.Name = "lbSort2";
			this.lbSort2.Size = new System.Drawing.Size(120, 82);
			this.lbSort2.TabIndex = 3;
			// 
			// lbSort1
			// 
			this.lbSort1.Items.AddRange(new object[] {
														 "Dato",
														 "Varighet",
														 "Kostnad"});
			this.lbSort1.Location = new System.Drawing.Point(144, 40);
			this.lbSort1.Name = "lbSort1";
			this.lbSort1.Size = new System.Drawing.Size(120, 82);
			this.lbSort1.TabIndex = 2;
			// 
			// lbSort0
			// 
			this.lbSort0.Items.AddRange(new object[] {
														 "Dato",
														 "Varighet",
														 "Kostnad"});
			this.lbSort0.Location = new System.Drawing.Point(16, 40);
			this.lbSort0.Name = "lbSort0";
			this.lbSort0.Size = new System.Drawing.Size(120, 82);
			this.lbSort0.TabIndex = 1;
			// 
			// cbSort0
			// 
			this.cbSort0.Checked = true;
			this.cbSort0.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSort0.Location = new System.Drawing.Point(16, 16);
			this.cbSort0.Name = "cbSort0";
			this.cbSort0.Size = new System.Drawing.Size(128, 16);
			this.cbSort0.TabIndex = 0;
			this.cbSort0.Text = "Sorter først etter";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.dtpTo);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.dtpFrom);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Location = new System.Drawing.Point(8, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(408, 64);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Periode";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cbIncludeFreeCalls);
			this.groupBox4.Controls.Add(this.cbIncludeTotalSum);
			this.groupBox4.Controls.Add(this.cbIncludeSumByGroup);
			this.groupBox4.Controls.Add(this.cbIncludeLost);
			this.groupBox4.Controls.Add(this.cbIncludeOutgoing);
			this.groupBox4.Controls.Add(this.cbIncludeIncoming);
			this.groupBox4.Controls.Add(this.cbIncludeCost);
			this.groupBox4.Controls.Add(this.cbIncludeOwnName);
			this.groupBox4.Controls.Add(this.cbIncludeOwnNumber);
			this.groupBox4.Controls.Add(this.cbIncludeName);
			this.groupBox4.Controls.Add(this.cbIncludeDuration);
			this.groupBox4.Controls.Add(this.cbIncludeTime);
			this.groupBox4.Controls.Add(this.cbIncludeNumber);
			this.groupBox4.Location = new System.Drawing.Point(8, 368);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(544, 112);
			this.groupBox4.TabIndex = 8;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Vis i resultatet";
			// 
			// cbIncludeTotalSum
			// 
			this.cbIncludeTotalSum.Checked = true;
			this.cbIncludeTotalSum.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeTotalSum.Location = new System.Drawing.Point(248, 88);
			this.cbIncludeTotalSum.Name = "cbIncludeTotalSum";
			this.cbIncludeTotalSum.Size = new System.Drawing.Size(72, 16);
			this.cbIncludeTotalSum.TabIndex = 11;
			this.cbIncludeTotalSum.Text = "Totalsum";
			// 
			// cbIncludeSumByGroup
			// 
			this.cbIncludeSumByGroup.Checked = true;
			this.cbIncludeSumByGroup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeSumByGroup.Location = new System.Drawing.Point(248, 64);
			this.cbIncludeSumByGroup.Name = "cbIncludeSumByGroup";
			this.cbIncludeSumByGroup.Size = new System.Drawing.Size(136, 16);
			this.cbIncludeSumByGroup.TabIndex = 10;
			this.cbIncludeSumByGroup.Text = "Summer etter gruppe";
			// 
			// cbIncludeLost
			// 
			this.cbIncludeLost.Location = new System.Drawing.Point(248, 40);
			this.cbIncludeLost.Name = "cbIncludeLost";
			this.cbIncludeLost.Size = new System.Drawing.Size(112, 16);
			this.cbIncludeLost.TabIndex = 9;
			this.cbIncludeLost.Text = "Tapte";
			// 
			// cbIncludeOutgoing
			// 
			this.cbIncludeOutgoing.Checked = true;
			this.cbIncludeOutgoing.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeOutgoing.Location = new System.Drawing.Point(248, 16);
			this.cbIncludeOutgoing.Name = "cbIncludeOutgoing";
			this.cbIncludeOutgoing.Size = new System.Drawing.Size(104, 16);
			this.cbIncludeOutgoing.TabIndex = 8;
			this.cbIncludeOutgoing.Text = "Utgående";
			// 
			// cbIncludeIncoming
			// 
			this.cbIncludeIncoming.Location = new System.Drawing.Point(120, 88);
			this.cbIncludeIncoming.Name = "cbIncludeIncoming";
			this.cbIncludeIncoming.Size = new System.Drawing.Size(104, 16);
			this.cbIncludeIncoming.TabIndex = 7;
			this.cbIncludeIncoming.Text = "Innkommende";
			// 
			// cbIncludeCost
			// 
			this.cbIncludeCost.Checked = true;
			this.cbIncludeCost.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeCost.Enabled = false;
			this.cbIncludeCost.Location = new System.Drawing.Point(120, 64);
			this.cbIncludeCost.Name = "cbIncludeCost";
			this.cbIncludeCost.Size = new System.Drawing.Size(88, 16);
			this.cbIncludeCost.TabIndex = 6;
			this.cbIncludeCost.Text = "Kostnad";
			// 
			// cbIncludeOwnName
			// 
			this.cbIncludeOwnName.Enabled = false;
			this.cbIncludeOwnName.Location = new System.Drawing.Point(120, 40);
			this.cbIncludeOwnName.Name = "cbIncludeOwnName";
			this.cbIncludeOwnName.Size = new System.Drawing.Size(96, 16);
			this.cbIncludeOwnName.TabIndex = 5;
			this.cbIncludeOwnName.Text = "Eget navn";
			// 
			// cbIncludeOwnNumber
			// 
			this.cbIncludeOwnNumber.Enabled = false;
			this.cbIncludeOwnNumber.Location = new System.Drawing.Point(120, 16);
			this.cbIncludeOwnNumber.Name = "cbIncludeOwnNumber";
			this.cbIncludeOwnNumber.Size = new System.Drawing.Size(96, 16);
			this.cbIncludeOwnNumber.TabIndex = 4;
			this.cbIncludeOwnNumber.Text = "Eget nummer";
			// 
			// cbIncludeName
			// 
			this.cbIncludeName.Location = new System.Drawing.Point(16, 88);
			this.cbIncludeName.Name = "cbIncludeName";
			this.cbIncludeName.Size = new System.Drawing.Size(88, 16);
			this.cbIncludeName.TabIndex = 3;
			this.cbIncludeName.Text = "Navn";
			// 
			// cbIncludeDuration
			// 
			this.cbIncludeDuration.Checked = true;
			this.cbIncludeDuration.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeDuration.Enabled = false;
			this.cbIncludeDuration.Location = new System.Drawing.Point(16, 40);
			this.cbIncludeDuration.Name = "cbIncludeDuration";
			this.cbIncludeDuration.Size = new System.Drawing.Size(96, 16);
			this.cbIncludeDuration.TabIndex = 1;
			this.cbIncludeDuration.Text = "Varighet";
			// 
			// cbIncludeTime
			// 
			this.cbIncludeTime.Checked = true;
			this.cbIncludeTime.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeTime.Enabled = false;
			this.cbIncludeTime.Location = new System.Drawing.Point(16, 16);
			this.cbIncludeTime.Name = "cbIncludeTime";
			this.cbIncludeTime.Size = new System.Drawing.Size(72, 16);
			this.cbIncludeTime.TabIndex = 0;
			this.cbIncludeTime.Text = "Tidspunkt";
			// 
			// cbIncludeNumber
			// 
			this.cbIncludeNumber.Checked = true;
			this.cbIncludeNumber.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeNumber.Enabled = false;
			this.cbIncludeNumber.Location = new System.Drawing.Point(16, 64);
			this.cbIncludeNumber.Name = "cbIncludeNumber";
			this.cbIncludeNumber.Size = new System.Drawing.Size(88, 16);
			this.cbIncludeNumber.TabIndex = 2;
			this.cbIncludeNumber.Text = "Nummer";
			// 
			// bShowReport
			// 
			this.bShowReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bShowReport.Location = new System.Drawing.Point(568, 416);
			this.bShowReport.Name = "bShowReport";
			this.bShowReport.Size = new System.Drawing.Size(80, 24);
			this.bShowReport.TabIndex = 9;
			this.bShowReport.Text = "Vis rapport";
			this.bShowReport.Click += new System.EventHandler(this.bShowReport_Click);
			// 
			// bCancel
			// 
			this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bCancel.Location = new System.Drawing.Point(568, 448);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(80, 24);
			this.bCancel.TabIndex = 10;
			this.bCancel.Text = "Lukk";
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.lbOtherNumbers);
			this.groupBox5.Controls.Add(this.lbOwnNumbers);
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.Controls.Add(this.label3);
			this.groupBox5.Location = new System.Drawing.Point(424, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(232, 352);
			this.groupBox5.TabIndex = 11;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Filter";
			// 
			// lbOtherNumbers
			// 
			this.lbOtherNumbers.Location = new System.Drawing.Point(16, 112);
			this.lbOtherNumbers.Name = "lbOtherNumbers";
			this.lbOtherNumbers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbOtherNumbers.Size = new System.Drawing.Size(200, 225);
			this.lbOtherNumbers.Sorted = true;
			this.lbOtherNumbers.TabIndex = 3;
			// 
			// lbOwnNumbers
			// 
			this.lbOwnNumbers.Location = new System.Drawing.Point(16, 32);
			this.lbOwnNumbers.Name = "lbOwnNumbers";
			this.lbOwnNumbers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbOwnNumbers.Size = new System.Drawing.Size(200, 56);
			this.lbOwnNumbers.Sorted = true;
			this.lbOwnNumbers.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 1;
			this.label4.Text = "Oppringte nummer";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Egne nummer";
			// 
			// cbIncludeFreeCalls
			// 
			this.cbIncludeFreeCalls.Checked = true;
			this.cbIncludeFreeCalls.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeFreeCalls.Location = new System.Drawing.Point(384, 16);
			this.cbIncludeFreeCalls.Name = "cbIncludeFreeCalls";
			this.cbIncludeFreeCalls.Size = new System.Drawing.Size(104, 16);
			this.cbIncludeFreeCalls.TabIndex = 12;
			this.cbIncludeFreeCalls.Text = "Gratis samtaler";
			// 
			// CallsReportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(666, 488);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bShowReport);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.helpProvider.SetHelpKeyword(this, "msits:Help.chm::/CallsReportForm.html");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CallsReportForm";
			this.helpProvider.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Samtalerapport";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CallsReportForm_Closing);
			this.Load += new System.EventHandler(this.CallsReportForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region class implementation
		Calls mCalls = null;
		PhoneBook mPhoneBook = null;
		/// <summary>
		/// addLine takes report.Count modulo this value, so makeReport sets it before any line is
		/// added.
		/// </summary>
		int mLinesPerPage = 0;
		/// <summary>
		/// Counts page headers inserted by addLine; it is reset per report and printed as the "av
		/// N" total.
		/// </summary>
		int mPageCounter = 0;
		/// <summary>
		/// Bare own numbers chosen in the filter; they are matched against mFrom for outgoing calls
		/// and against mTo for incoming and lost calls.
		/// </summary>
		ArrayList mOwnNumbers = null;
		ArrayList mOtherNumbers = null;
		/// <summary>
		/// Orders calls by a list of keys: the first key that differs decides, so grouping keys
		/// placed first keep each group's calls adjacent.
		/// </summary>
		class CallComparer : IComparer
		{
			/// <summary>
			/// Country has no case in compare, so it never separates two calls.
			/// </summary>
			public enum  Index  
			{
				Month,
				Quarter,
				Year,
				Number,
				Country,
				Date,
				Duration,
				Cost
			}

			Index[] mCriteria = null;
			Hashtable mCriteriaDictionary = new Hashtable();
			/// <summary>
			/// Set for incoming and lost calls, whose line shows the caller: numbers then compare by it.
			/// </summary>
			public bool mSwapNumbers = false;

			/// <summary>
			/// Maps the list box labels to keys; a label missing from the table yields null, and
			/// unboxing null to Index throws NullReferenceException.
			/// </summary>
			public CallComparer(string[] criteria)
			{
				mCriteriaDictionary["Måned"]    = Index.Month;
				mCriteriaDictionary["Kvartal"]  = Index.Quarter;
				mCriteriaDictionary["År"]       = Index.Year;
				mCriteriaDictionary["Nummer"]   = Index.Number;
				mCriteriaDictionary["Land"]     = Index.Country;
				mCriteriaDictionary["Dato"]     = Index.Date;
				mCriteriaDictionary["Varighet"] = Index.Duration;
				mCriteriaDictionary["Kostnad"]  = Index.Cost;

				mCriteria = new Index[criteria.Length];

				for(int i = 0; i < criteria.Length; i++)
					mCriteria[i] = (Index)mCriteriaDictionary[criteria[i]];
			}

			/// <summary>
			/// Month compares the month of the year only, so January of two different years
			/// compares equal; Year must also be chosen to keep years apart.
			/// </summary>
			int compare(Call x, Call y, Index criteria)
			{
				int result = 0;
				int xQ     = 0, yQ = 0;
				TimeSpan xLen, yLen;

				switch(criteria)
				{
					case Index.Month:

						if(x.mBeginning.Month < y.mBeginning.Month)
							result = -1;
						else if(x.mBeginning.Month > y.mBeginning.Month)
							result = 1;
						else
							result = 0;

						break;

					case Index.Quarter:

						// Months 1–3 map to 0, 4–6 to 1 and so on; May gives (5 − 1) / 3 = 1.
						xQ = (x.mBeginning.Month - 1) / 3;
						yQ = (y.mBeginning.Month - 1) / 3; 

						if(xQ < yQ)
							result = -1;
						else if(xQ > yQ)
							result = 1;
						else
							result = 0;

						break;

					case Index.Year:

						if(x.mBeginning.Year < y.mBeginning.Year)
							result = -1;
						else if(x.mBeginning.Year > y.mBeginning.Year)
							result = 1;
						else
							result = 0;

						break;

					case Index.Number:

						// Incoming and lost calls hold the other party in mFrom, so the swap flag
						// picks the field that is printed as the number.
						result = mSwapNumbers ? String.Compare(x.mFrom, y.mFrom) : String.Compare(x.mTo, y.mTo);

						break;

					case Index.Date:

						result = DateTime.Compare(x.mBeginning, y.mBeginning);

						break;

					case Index.Duration:

						// A call whose mEnd is DateTime.MaxValue gets a very long span here and
						// sorts after all finished calls.
						xLen = x.mEnd - x.mBeginning;
						yLen = y.mEnd - y.mBeginning;

						if(xLen < yLen)
							result = -1;
						else if(xLen > yLen)
							result = 1;
						else
							result = 0;

						break;

					case Index.Cost:

						if(x.mCost < y.mCost)
							result = -1;
						else if(x.mCost > y.mCost)
							result = 1;
						else
							result = 0;

						break;
				}

				return result;
			}

			/// <summary>
			/// Returns 0 when every key ties or when no keys were chosen; ArrayList.Sort is not
			/// stable, so tied calls keep no particular order.
			/// </summary>
			public int Compare(object x, object y)
			{
				for(int i = 0; i < mCriteria.Length; i++)
				{
					int result = compare((Call)x, (Call)y, mCriteria[i]);

					if(result != 0)
						return result;
				}

				return 0;
			}
		}

		/// <summary>
		/// Decides where one group ends and another starts and builds each group's heading; it
		/// knows only the grouping keys, not Date, Duration or Cost.
		/// </summary>
		class CallGroupComparer : IComparer
		{
			public enum  Index  
			{
				Month,
				Quarter,
				Year,
				Number,
				Country
			}

			Index[] mCriteria = null;
			/// <summary>
			/// Indexed by month − 1, so index 0 is January.
			/// </summary>
			string[] mMonth = {"Januar", "Februar", "Mars", "April", "Mai", "Juni", "Juli", "August", 
							   "September", "Oktober", "November", "Desember"};
			string[] mQuarter = {"Første kvartal", "Andre kvartal", "Tredje kvartal", "Fjerde kvartal"};
			Hashtable mCriteriaDictionary = new Hashtable();
			/// <summary>
			/// Set for incoming and lost calls, whose line shows the caller: numbers then group by it.
			/// </summary>
			public bool mSwapNumbers = false;

			public CallGroupComparer(string[] criteria)
			{
				mCriteriaDictionary["Måned"]    = Index.Month;
				mCriteriaDictionary["Kvartal"]  = Index.Quarter;
				mCriteriaDictionary["År"]       = Index.Year;
				mCriteriaDictionary["Nummer"]   = Index.Number;
				mCriteriaDictionary["Land"]     = Index.Country;

				mCriteria = new Index[criteria.Length];

				for(int i = 0; i < criteria.Length; i++)
					mCriteria[i] = (Index)mCriteriaDictionary[criteria[i]];
			}

			/// <summary>
			/// Number and Country give empty text, so grouping by "Nummer" adds an empty part to
			/// the heading.
			/// </summary>
			string getDescription(Call call, Index criteria)
			{
				string result = "";

				switch(criteria)
				{
					case Index.Month:
						result = mMonth[call.mBeginning.Month - 1];
						break;

					case Index.Quarter:
						result = mQuarter[(call.mBeginning.Month - 1) / 3];
						break;

					case Index.Year:
						result = "År " + call.mBeginning.Year;
						break;

					case Index.Number:
						break;

					case Index.Country:
						break;
				}

				return result;
			}

			/// <summary>
			/// Joins the part for each key with ", "; Year then Quarter for a May call gives "År
			/// &lt;year&gt;, Andre kvartal". With no grouping keys the heading is an empty string.
			/// </summary>
			public string getDescription(Call call)
			{
				string result = "";
				string delim = "";

				for(int i = 0; i < mCriteria.Length; i++)
				{
                    result += delim + getDescription(call, mCriteria[i]);
					delim = ", ";
				}

				return result;
			}

			int compare(Call x, Call y, Index criteria)
			{
				int result = 0;
				int xQ     = 0, yQ = 0;

				switch(criteria)
				{
					case Index.Month:

						if(x.mBeginning.Month < y.mBeginning.Month)
							result = -1;
						else if(x.mBeginning.Month > y.mBeginning.Month)
							result = 1;
						else
							result = 0;

						break;

					case Index.Quarter:

						xQ = (x.mBeginning.Month - 1) / 3;
						yQ = (y.mBeginning.Month - 1) / 3; 

						if(xQ < yQ)
							result = -1;
						else if(xQ > yQ)
							result = 1;
						else
							result = 0;

						break;

					case Index.Year:

						if(x.mBeginning.Year < y.mBeginning.Year)
							result = -1;
						else if(x.mBeginning.Year > y.mBeginning.Year)
							result = 1;
						else
							result = 0;

						break;

					case Index.Number:

						result = mSwapNumbers ? String.Compare(x.mFrom, y.mFrom) : String.Compare(x.mTo, y.mTo);

						break;
				}

				return result;
			}

			/// <summary>
			/// Returns 0 when all grouping keys match; because the call list was sorted with these
			/// keys first, each group forms one contiguous run.
			/// </summary>
			public int Compare(object x, object y)
			{
				for(int i = 0; i < mCriteria.Length; i++)
				{
					int result = compare((Call)x, (Call)y, mCriteria[i]);

					if(result != 0)
						return result;
				}

				return 0;
			}
		}

		/// <summary>
		/// Renders one call and adds its cost and duration to the running totals passed by
		/// reference; the swap flag picks which party is shown as the number.
		/// </summary>
		void makeCallLine(Call call, ref ArrayList report, ref float totalCost, ref TimeSpan totalDuration, bool swapNumbers)
		{
			// An open call, whose mEnd is DateTime.MaxValue, shows an empty duration and adds
			// nothing to the total duration.
			TimeSpan duration = call.mEnd == DateTime.MaxValue ? TimeSpan.MaxValue : call.mEnd - call.mBeginning;
			string number    = swapNumbers ? call.mFrom : call.mTo;
			PhoneBookEntry e = mPhoneBook[number];
			
			// Number is left-aligned in 14 characters, the start time in 22, the duration
			// right-aligned in 8 and the cost in 6 with two decimals; a cost of −1 is printed as
			// 0.00.
			string line = String.Format("{0,-14}               {1,-22} {2,8} {3,6:0.00}", number, 
				call.mBeginning, (duration == TimeSpan.MaxValue) ? "" : duration.ToString(), call.mCost == -1f ? 0f : call.mCost);

			// When the call line would take the last slot of a page, a blank line pushes it down
			// so the call and its name line start the next page together: with 60 lines per page
			// and 59 lines present, the blank makes 60, and the call line then triggers a new
			// header.
			if(cbIncludeName.Checked && e != null && e.mName != null && ((report.Count + 1) % mLinesPerPage == 0))
				addLine(ref report, "");
			    
			addLine(ref report, line);

			if(cbIncludeName.Checked && e != null && e.mName != null)
				addLine(ref report, " " + e.mName);
		    
			// A cost of −1 marks a call without a known cost and is kept out of the sum.
			if(call.mCost != -1f)
				totalCost += call.mCost;

			if(duration != TimeSpan.MaxValue)
				totalDuration += duration;
		}

		/// <summary>
		/// Writes a separator and a "Sum" line with the same column layout as call lines; the
		/// duration uses the default TimeSpan text.
		/// </summary>
		void makeSummary(ref ArrayList report, float cost, TimeSpan duration)
		{
			addLine(ref report, "----------------------------------------------------------------------");
		    
			addLine(ref report, String.Format("{0,-14}               {1,-22} {2,8} {3,6:0.00}", "Sum", 
			                                   "", duration,cost));
		}

		/// <summary>
		/// Every time the line count is a multiple of mLinesPerPage, a five-line page header is
		/// added first. With 60 lines per page, the first line lands at index 5 and the next header
		/// starts at 60.
		/// </summary>
		void addLine(ref ArrayList report, string line)
		{
			if(report.Count % mLinesPerPage == 0)
			{
				mPageCounter++;
				// The page-number pass in makeReport finds headers by this "SelraTra" prefix.
				report.Add("SelraTra versjon " + MainForm.mVersion);
				report.Add(String.Format("Samtalelogg over dine samtaler hos Renrenia.      Utskriftsdato {0}.{1}.{2}", 
				                         DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year));
				report.Add("----------------------------------------------------------------------");
				report.Add(String.Format("{0,-14}               {1,-22} {2,8} {3,6}", "Nummer", 
				                         "Tidspunkt", "Varighet", "Kostnad"));
				report.Add("----------------------------------------------------------------------");
			}

			report.Add(line);
		}

		/// <summary>
		/// Filters one kind of call, sorts it, and writes group headings, call lines, group
		/// subtotals and a sum for the kind, then adds that sum to the caller's totals.
		/// </summary>
		void makeCallLines(Call[] _calls, ref ArrayList report, ref float totalCost, ref TimeSpan totalDuration, 
						   CallComparer comparer, CallGroupComparer groupComparer, bool swapNumbers)
		{
			ArrayList calls = new ArrayList();
			float localTotalCost        = 0;
			TimeSpan localTotalDuration = new TimeSpan(0);
			float totalSum = 0;
			TimeSpan totalTime = new TimeSpan(0);

			foreach(Call call in _calls)
			{
				bool ownNumberSelected = swapNumbers ? mOwnNumbers.Contains(call.mTo) : mOwnNumbers.Contains(call.mFrom);

				// Begin must be strictly after the From date, and the end strictly before the To
				// date or still open. When free calls are excluded, only calls with a cost above 0
				// remain, which drops both 0 and −1.
				if(call.mBeginning > dtpFrom.Value && (call.mEnd < dtpTo.Value || call.mEnd == DateTime.MaxValue))
					if(ownNumberSelected)
						if(swapNumbers ? mOtherNumbers.Contains(call.mFrom) : mOtherNumbers.Contains(call.mTo))
							if(cbIncludeFreeCalls.Checked || call.mCost > 0)
								calls.Add(call);
			}

			// The same comparer instances are reused for every call kind, so the swap flag must be
			// set again before each sort.
			comparer.mSwapNumbers = swapNumbers;
			groupComparer.mSwapNumbers = swapNumbers;
			calls.Sort(comparer);


			Call lastCall = null;

			for(int i = 0; i < calls.Count; i++)
			{
				// The first call always opens a group, so a heading line is written even when no
				// grouping is chosen; before each later heading, the previous group's subtotal is
				// written.
				if(lastCall == null || groupComparer.Compare(lastCall, calls[i]) != 0)
				{
					if(cbIncludeSumByGroup.Checked && lastCall != null)
						makeSummary(ref report, localTotalCost, localTotalDuration);

					totalSum         += localTotalCost;
					totalTime        += localTotalDuration;

					localTotalCost    = 0;
					localTotalDuration = new TimeSpan(0);

					addLine(ref report, "----------------------------------------------------------------------");
					addLine(ref report, groupComparer.getDescription((Call)calls[i]));
				}

				lastCall = (Call)calls[i];
				makeCallLine((Call)calls[i], ref report, ref localTotalCost, ref localTotalDuration, swapNumbers);

				// After the last call, the final group's subtotal is written only when some
				// grouping box is checked.
				if(i == calls.Count - 1)
				{
					if(cbIncludeSumByGroup.Checked)
						if(cbGroup0.Checked || cbGroup1.Checked || cbGroup2.Checked)
							makeSummary(ref report, localTotalCost, localTotalDuration);

					totalSum        += localTotalCost;
					totalTime       += localTotalDuration;
					localTotalCost   = 0;
					localTotalDuration = new TimeSpan(0);
				}
			}

			// The sum for this call kind is written when subtotals are on, even for a kind with no
			// matching calls, where it shows zeros.
			if(cbIncludeSumByGroup.Checked)
				makeSummary(ref report, totalSum, totalTime);

			totalCost     += totalSum;
			totalDuration += totalTime;
			totalSum      = 0;
			totalTime     = new TimeSpan(0);
		}

		/// <summary>
		/// Builds the whole report as a list of lines; it can run again for each new page length,
		/// since the page counter is reset here.
		/// </summary>
		ArrayList makeReport(int linesPerPage)
		{
			ArrayList report = new ArrayList();
			float localTotalCost = 0;
			TimeSpan localTotalDuration = new TimeSpan(0);
			int criteriaCount = 0;

			mPageCounter = 0;
			mLinesPerPage = linesPerPage;

			if(cbGroup0.Checked && lbGroup0.SelectedItem != null)
				criteriaCount++;

			if(cbGroup1.Checked && lbGroup1.SelectedItem != null)
				criteriaCount++;

			if(cbGroup2.Checked && lbGroup2.SelectedItem != null)
				criteriaCount++;

			if(cbSort0.Checked && lbSort0.SelectedItem != null)
				criteriaCount++;

			if(cbSort1.Checked && lbSort1.SelectedItem != null)
				criteriaCount++;

			if(cbSort2.Checked && lbSort2.SelectedItem != null)
				criteriaCount++;

			// Grouping keys come before sort keys, so grouping by Month and sorting by "Dato"
			// gives the sort list ["Måned", "Dato"] and the group list ["Måned"].
			string[] criteria = new string[criteriaCount];

			int c = 0;

			if(cbGroup0.Checked && lbGroup0.SelectedItem != null)
				criteria[c++] = (string)lbGroup0.SelectedItem;

			if(cbGroup1.Checked && lbGroup1.SelectedItem != null)
				criteria[c++] = (string)lbGroup1.SelectedItem;

			if(cbGroup2.Checked && lbGroup2.SelectedItem != null)
				criteria[c++] = (string)lbGroup2.SelectedItem;

			if(cbSort0.Checked && lbSort0.SelectedItem != null)
				criteria[c++] = (string)lbSort0.SelectedItem;

			if(cbSort1.Checked && lbSort1.SelectedItem != null)
				criteria[c++] = (string)lbSort1.SelectedItem;

			if(cbSort2.Checked && lbSort2.SelectedItem != null)
				criteria[c++] = (string)lbSort2.SelectedItem;

			// Grouping keys lead the sort so that group members end up adjacent; the sort keys
			// then order the calls within each group.
			CallComparer comparer = new CallComparer(criteria);

			// The groups have to count them selves
			criteriaCount = 0;

			if(cbGroup0.Checked && lbGroup0.SelectedItem != null)
				criteriaCount++;

			if(cbGroup1.Checked && lbGroup1.SelectedItem != null)
				criteriaCount++;

			if(cbGroup2.Checked && lbGroup2.SelectedItem != null)
				criteriaCount++;

			string[] grouping= new string[criteriaCount];

			c = 0;

			if(cbGroup0.Checked && lbGroup0.SelectedItem != null)
				grouping[c++] = (string)lbGroup0.SelectedItem;

			if(cbGroup1.Checked && lbGroup1.SelectedItem != null)
				grouping[c++] = (string)lbGroup1.SelectedItem;

			if(cbGroup2.Checked && lbGroup2.SelectedItem != null)
				grouping[c++] = (string)lbGroup2.SelectedItem;

			CallGroupComparer groupComparer = new CallGroupComparer(grouping);

			// Outgoing calls show the called number; incoming and lost calls pass true so that the
			// caller is shown, filtered and compared. One pair of totals is carried through all
			// three kinds.
			if(cbIncludeOutgoing.Checked)
			{
				addLine(ref report, "");
				addLine(ref report, "Utgående anrop");
				makeCallLines(mCalls.mOutgoingCalls, ref report, ref localTotalCost, ref localTotalDuration, comparer, groupComparer, false);
			}

			if(cbIncludeIncoming.Checked)
			{
				addLine(ref report, "");
				addLine(ref report, "Innkommende anrop");
				makeCallLines(mCalls.mIncomingCalls, ref report, ref localTotalCost, ref localTotalDuration, comparer, groupComparer, true);
			}

			if(cbIncludeLost.Checked)
			{
				addLine(ref report, "");
				addLine(ref report, "Tapte anrop");
				makeCallLines(mCalls.mLostCalls, ref report, ref localTotalCost, ref localTotalDuration, comparer, groupComparer, true);
			}

			if(cbIncludeTotalSum.Checked)
				makeSummary(ref report, localTotalCost, localTotalDuration);

			int pageNr = 0;

			// Fill out the page number
			for(int i = 0; i < report.Count; i++)
			{
				string line = (string)report[i];

				// Header lines are found by their "SelraTra" prefix, so a call or name line that
				// starts with that word would also be numbered.
				if(line.StartsWith("SelraTra"))
				{
					pageNr++;
					// Pads the header to 70 columns, right-aligning "Side n av m": a 25-character
					// line gets the format line + "{0,45}".
					string format = line + "{0," + (70 - line.Length).ToString().Trim()  + "}";                            
					report[i]     = String.Format(format, "Side " + pageNr + " av " + mPageCounter);
				}
			}

			return report;
		}
		#endregion

		#region user interface

		/// <summary>
		/// Selected entries may carry phone book names as "(number) name", added in Load; the text
		/// between the parentheses is taken, so "(12345) name" becomes "12345". The dialog is
		/// modal, and makeReport reads these lists each time it runs.
		/// </summary>
		void bShowReport_Click(object sender, System.EventArgs e)
		{
			mOwnNumbers   = new ArrayList();
			mOtherNumbers = new ArrayList();

			foreach(string number in lbOwnNumbers.SelectedItems)
			{
				if(number.StartsWith("("))
					mOwnNumbers.Add(number.Substring(1, number.IndexOf(")") - 1));
				else
					mOwnNumbers.Add(number);
			}

			foreach(string number in lbOtherNumbers.SelectedItems)
			{
				if(number.StartsWith("("))
					mOtherNumbers.Add(number.Substring(1, number.IndexOf(")") - 1));
				else
					mOtherNumbers.Add(number);
			}

			ReportForm form = new ReportForm(new GetReportDelegate(makeReport));
			form.ShowDialog();
			form.Dispose();
		}

		void bCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// For incoming and lost calls, mTo is the own number and mFrom the other party; outgoing
		/// calls are the reverse. The Contains checks keep each number listed once.
		/// </summary>
		void CallsReportForm_Load(object sender, System.EventArgs e)
		{
			// Fill out the phone numbers
			foreach(Call c in mCalls.mIncomingCalls.Concat(mCalls.mLostCalls))
			{
				if(!lbOwnNumbers.Items.Contains(c.mTo))
					lbOwnNumbers.Items.Add(c.mTo);

				if(!lbOtherNumbers.Items.Contains(c.mFrom))
					lbOtherNumbers.Items.Add(c.mFrom);
			}

			// Fill out the phone numbers
			foreach(Call c in mCalls.mOutgoingCalls)
			{
				if(!lbOwnNumbers.Items.Contains(c.mFrom))
					lbOwnNumbers.Items.Add(c.mFrom);

				if(!lbOtherNumbers.Items.Contains(c.mTo))
					lbOtherNumbers.Items.Add(c.mTo);
			}

			// Populate the listbox with other numbers
			for(int i = 0; i < lbOtherNumbers.Items.Count; i++)
			{
				// Numbers found in the phone book are shown as "(number) name"; this happens after
				// the duplicate checks, which therefore compared bare numbers.
				PhoneBookEntry entry = mPhoneBook[(string)lbOtherNumbers.Items[i]];

				if(entry != null)
					lbOtherNumbers.Items[i] = String.Format("({0}) {1}", lbOtherNumbers.Items[i], entry.mName);
			}

			// Initialize the list box selections 
			if(lbOwnNumbers.Items.Count > 0)
				lbOwnNumbers.SelectedIndex = 0;
			// Selecting the first entry of each list gives the filter a starting selection; saved
			// settings loaded afterwards can replace it.
			if(lbOtherNumbers.Items.Count > 0)
				lbOtherNumbers.SelectedIndex = 0;

			// The same array is passed both when saving and when restoring, so it defines which
			// controls keep their values across sessions.
			mUserComponents = new Control[]{dtpFrom, dtpTo, cbGroup0, cbGroup1, cbGroup2, cbSort0, cbSort1, cbSort2, lbGroup0,
											lbGroup1, lbGroup2, lbSort0, lbSort1, lbSort2, cbIncludeCost, cbIncludeDuration,
											cbIncludeIncoming, cbIncludeLost, cbIncludeName, cbIncludeNumber, cbIncludeOutgoing, 
											cbIncludeOwnName, cbIncludeOwnNumber, cbIncludeSumByGroup, cbIncludeFreeCalls,
											cbIncludeTime, cbIncludeTotalSum, lbOwnNumbers, lbOtherNumbers};

			// Runs after the lists are filled and the defaults are set, so stored values override
			// them.
			loadSettings();
		}

		void loadSettings()
		{
			// When no settings are stored under this key, the designer defaults stay in place.
			ArrayList settings = (ArrayList)Settings.mInstance.mWindowSettings["CallsReportForm.defaultSettings"];

			if(settings != null)
				Settings.deserializeComponents(settings, mUserComponents);
		}

		void saveSettings()
		{
			ArrayList settings = Settings.serializeComponents(mUserComponents);

			Settings.mInstance.mWindowSettings["CallsReportForm.defaultSettings"] = settings;
		}

		/// <summary>
		/// Every close, including the "Lukk" button, stores the current control values and writes
		/// the settings out.
		/// </summary>
		void CallsReportForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			saveSettings();
			Settings.mInstance.save();
		}
		#endregion
	}
}
