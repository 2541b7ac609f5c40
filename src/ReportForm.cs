/*
 * Shows a report, fetched as lines through a delegate, either as a paged print preview that can be
 * printed or, if setting up printing fails, as read-only text; either way it can be saved as a
 * text file. The constructor asks the printer how many lines fit on a page, passes that count to
 * the delegate and keeps the returned ArrayList in mReport. The BeginPrint handler resets the line
 * cursor and refetches the report if the page size has changed. PrintPage then draws lines one
 * after another until that cursor reaches the end. The preview control and the print button render
 * through the same document, so they share that cursor and font.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;

namespace SelraTra
{
	/// <summary>
	/// Displays a report as text.
	/// </summary>
	public class ReportForm : System.Windows.Forms.Form
	{
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.Button bPrint;
		private System.Windows.Forms.Button bClose;
		private System.Windows.Forms.Button bSave;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.Button bPreviousPage;
		private System.Windows.Forms.Button bNextPage;
		private System.Windows.Forms.PrintPreviewControl printPreviewControl;
		private System.Windows.Forms.TextBox tbReport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.HelpProvider helpProvider;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Called with a lines-per-page count and expected to return the report lines as strings
		/// laid out for that page height; called again whenever the count changes.
		/// </summary>
		private GetReportDelegate getReport = null;
		/// <summary>
		/// Zoom that a double click returns the preview to; it matches the designer's initial Zoom
		/// of 0.7.
		/// </summary>
		private float mZoomOriginal = 0.7f;
		/// <summary>
		/// Index into mReport of the next line to draw; it carries over from one PrintPage call to
		/// the next within a render and is reset in BeginPrint.
		/// </summary>
		private int mPrintLineCounter = 0;
		private int mPrintPageCounter = 0;
		private int mPrintPageCount = 0;
		/// <summary>
		/// Replaced by the measured value in the constructor and in BeginPrint, or set to
		/// int.MaxValue in text-box mode.
		/// </summary>
		private int mLinesPerPage = 50;
		/// <summary>
		/// Fixed-pitch font used both to measure line height and to draw, so the lines-per-page
		/// count matches what is drawn.
		/// </summary>
		private Font mPrintFont = new Font("Courier New", 10);
		private ArrayList mReport = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ReportForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Constructor that takes a GetReportDelegate parameter.
		/// </summary>
		/// <param name="getReportDelegate">Store this delegate to access the report lines.</param>
		public ReportForm(GetReportDelegate getReportDelegate)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			getReport = getReportDelegate;
			try
			{
				tbReport.Visible = false;
				// Usable page height divided by the font's line height, truncated; for example, a
				// height of 1100 with margins of 100 and 100 leaves 900, and a line height of 16
				// gives 56 lines per page.
				using (Graphics graphics = printDocument.PrinterSettings.CreateMeasurementGraphics())
					mLinesPerPage = (int) ((printDocument.PrinterSettings.DefaultPageSettings.Bounds.Height -
						(printDocument.PrinterSettings.DefaultPageSettings.Margins.Bottom +
						printDocument.PrinterSettings.DefaultPageSettings.Margins.Top)) /
						mPrintFont.GetHeight(graphics));
				// The preview renders this document through its BeginPrint and PrintPage handlers.
				printPreviewControl.Document = printDocument;
				mReport = getReport(mLinesPerPage);
				mPrintPageCount = (mReport.Count / mLinesPerPage) + 1;
			}
			catch (Exception)
			{
				// Any failure above switches to text-box mode: int.MaxValue asks the delegate for
				// the report as one unbroken page, and the paging and print controls are hidden.
				mLinesPerPage = int.MaxValue;
				tbReport.Visible = true;
				bPrint.Visible = false;
				bNextPage.Visible = false;
				bPreviousPage.Visible = false;
				printPreviewControl.Visible = false;
				mReport = getReport(mLinesPerPage);
				mPrintPageCount = (mReport.Count / mLinesPerPage) + 1;
				// TextBox.Lines needs a string array, so the ArrayList is copied item by item, and
				// each item must be a string for the cast.
				string[] reportArray = new string[mReport.Count];
				for (int i = 0; i < mReport.Count; i++)
					reportArray[i] = (string) mReport[i];
				tbReport.Lines = reportArray;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportForm));
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.bPrint = new System.Windows.Forms.Button();
			this.bClose = new System.Windows.Forms.Button();
			this.bSave = new System.Windows.Forms.Button();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
			this.bPreviousPage = new System.Windows.Forms.Button();
			this.bNextPage = new System.Windows.Forms.Button();
			this.tbReport = new System.Windows.Forms.TextBox();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// printDocument
			// 
			this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// bPrint
			// 
			this.bPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bPrint.Location = new System.Drawing.Point(624, 720);
			this.bPrint.Name = "bPrint";
			this.bPrint.Size = new System.Drawing.Size(64, 24);
			this.bPrint.TabIndex = 1;
			this.bPrint.Text = "Skriv ut";
			this.bPrint.Click += new System.EventHandler(this.bPrint_Click);
			// 
			// bClose
			// 
			this.bClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bClose.Location = new System.Drawing.Point(768, 720);
			this.bClose.Name = "bClose";
			this.bClose.Size = new System.Drawing.Size(56, 24);
			this.bClose.TabIndex = 2;
			this.bClose.Text = "Lukk";
			this.bClose.Click += new System.EventHandler(this.bClose_Click);
			// 
			// bSave
			// 
			this.bSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bSave.Location = new System.Drawing.Point(696, 720);
			this.bSave.Name = "bSave";
			this.bSave.Size = new System.Drawing.Size(64, 24);
			this.bSave.TabIndex = 3;
			this.bSave.Text = "Lagre";
			this.bSave.Click += new System.EventHandler(this.bSave_Click);
			// 
			// printDialog
			// 
			this.printDialog.AllowSomePages = true;
			this.printDialog.AllowPrintToFile = false;
			this.printDialog.Document = this.printDocument;
			// 
			// printPreviewControl
			// 
			this.printPreviewControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.printPreviewControl.AutoZoom = false;
			this.printPreviewControl.Location = new System.Drawing.Point(8, 8);
			this.printPreviewControl.Name = "printPreviewControl";
			this.printPreviewControl.Size = new System.Drawing.Size(824, 704);
			this.printPreviewControl.TabIndex = 4;
			this.printPreviewControl.Zoom = 0.7;
			this.printPreviewControl.DoubleClick += new System.EventHandler(this.printPreviewControl_DoubleClick);
			// 
			// bPreviousPage
			// 
			this.bPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bPreviousPage.Location = new System.Drawing.Point(24, 720);
			this.bPreviousPage.Name = "bPreviousPage";
			this.bPreviousPage.Size = new System.Drawing.Size(64, 24);
			this.bPreviousPage.TabIndex = 5;
			this.bPreviousPage.Text = "< Forrige";
			this.bPreviousPage.Click += new System.EventHandler(this.bPreviousPage_Click);
			// 
			// bNextPage
			// 
			this.bNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bNextPage.Location = new System.Drawing.Point(96, 720);
			this.bNextPage.Name = "bNextPage";
			this.bNextPage.Size = new System.Drawing.Size(56, 24);
			this.bNextPage.TabIndex = 6;
			this.bNextPage.Text = "Neste >";
			this.bNextPage.Click += new System.EventHandler(this.bNextPage_Click);
			// 
			// tbReport
			// 
			this.tbReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbReport.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbReport.Location = new System.Drawing.Point(8, 8);
			this.tbReport.MaxLength = 327670;
			this.tbReport.Multiline = true;
			this.tbReport.Name = "tbReport";
			this.tbReport.ReadOnly = true;
			this.tbReport.Size = new System.Drawing.Size(824, 704);
			this.tbReport.TabIndex = 7;
			this.tbReport.Text = "";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "*.txt";
			this.saveFileDialog.RestoreDirectory = true;
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Help.chm";
			// 
			// ReportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(840, 750);
			this.Controls.Add(this.tbReport);
			this.Controls.Add(this.bNextPage);
			this.Controls.Add(this.bPreviousPage);
			this.Controls.Add(this.printPreviewControl);
			this.Controls.Add(this.bSave);
			this.Controls.Add(this.bClose);
			this.Controls.Add(this.bPrint);
			this.helpProvider.SetHelpKeyword(this, "msits:Help.chm::/ReportForm.html");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ReportForm";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "Rapport";
			this.ResumeLayout(false);

		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			System.Console.WriteLine("Printing");
			float yPos = 0;
			int count = 0;
			float leftMargin = e.MarginBounds.Left;
			float topMargin = e.MarginBounds.Top;
			StringFormat stringFormat = new StringFormat();

			// Stops at whichever comes first, a full page or the end of the report; each line sits
			// one font height below the previous one, starting at the top margin.
			for (count = 0, yPos = 0; (count < mLinesPerPage) && (mPrintLineCounter < mReport.Count); count++)
			{
				yPos = topMargin + (count * mPrintFont.GetHeight(e.Graphics));
				e.Graphics.DrawString((string) mReport[mPrintLineCounter++], 
					mPrintFont, 
					Brushes.Black, 
					leftMargin,
					yPos, 
					stringFormat);
			}

			// A true HasMorePages makes the framework raise PrintPage again for the next page,
			// which continues from mPrintLineCounter.
			if (mPrintLineCounter < mReport.Count)
			{
				e.HasMorePages = true;
			}
			else
			{
				e.HasMorePages = false;
			}
		}

		private void bPrint_Click(object sender, System.EventArgs e)
		{
			// The dialog shares printDocument, so printer and page choices made there are already
			// in its settings when Print raises BeginPrint.
			if (printDialog.ShowDialog(this) == DialogResult.OK)
				printDocument.Print();
		}

		private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			mPrintLineCounter = 0;
			mPrintPageCounter = 0;
			int linesPerPage;
			// Same measurement as in the constructor, redone because the selected printer or page
			// settings may differ now.
			using (Graphics graphics = printDocument.PrinterSettings.CreateMeasurementGraphics())
				linesPerPage = (int) ((printDocument.PrinterSettings.DefaultPageSettings.Bounds.Height -
					(printDocument.PrinterSettings.DefaultPageSettings.Margins.Bottom +
					printDocument.PrinterSettings.DefaultPageSettings.Margins.Top)) /
					mPrintFont.GetHeight(graphics));
			// The report is refetched only when the count has changed, so a repeat render with the
			// same settings reuses the lines already held.
			if (linesPerPage != mLinesPerPage)
			{
				mLinesPerPage = linesPerPage;
				mReport = getReport(mLinesPerPage);
				mPrintPageCount = (mReport.Count / mLinesPerPage) + 1;
			}
		}

		private void bNextPage_Click(object sender, System.EventArgs e)
		{
			printPreviewControl.StartPage += 1;
		}

		private void bPreviousPage_Click(object sender, System.EventArgs e)
		{
			printPreviewControl.StartPage -= 1;
		}

		// Double clicking the mouse on the print preview switches between normal
		// and full zoom.
		private void printPreviewControl_DoubleClick(object sender, System.EventArgs e)
		{
			// At the original zoom or below it the preview jumps to 1.0; at any larger zoom it
			// returns to the original; the tolerance absorbs rounding between the stored float and
			// the control's double.
			if (printPreviewControl.Zoom - mZoomOriginal < 0.001f)
				printPreviewControl.Zoom = 1.0;
			else
				printPreviewControl.Zoom = mZoomOriginal;
			printPreviewControl.Refresh();
		}

		private void bClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void bSave_Click(object sender, System.EventArgs e)
		{
			saveFileDialog.Filter = "tekstfiler (*.txt)|*.txt";
			saveFileDialog.FilterIndex = 2;
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// Passing false overwrites any existing file; each report line is written as one
				// text line.
				StreamWriter file = new StreamWriter(saveFileDialog.FileName, false);
				foreach (string reportLine in mReport)
					file.WriteLine(reportLine);
				file.Close();
			}
		}
	}
}
