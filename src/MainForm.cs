/*
 * Runs the main window of a Windows Forms program that keeps a local record of phone calls, a
 * phone book and telephone prices, and shows each in its own list view on one of three stacked
 * panels. On load it reads settings, calls, phone book and prices from their stores, then fills
 * the views while a splash form reports progress. The File menu and a one-minute timer start
 * worker threads that download calls, refresh prices or look up phone book entries. Those workers
 * share the mIsUpdating flag, guarded by lock(this), so only one update runs at a time, and they
 * change the window only through Invoke. Each list has a context menu and a Ctrl+C handler that
 * copy one clicked cell or all selected rows to the clipboard as tab-separated text.
 */
namespace SelraTra {
    using System;
    using System.Text;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using System.Threading;

    public class MainForm : System.Windows.Forms.Form {
        /// <summary>
        /// Version text shown on the splash form at startup and passed to the about box.
        /// </summary>
        public static string mVersion = "0.62";

        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemTools;
        private System.Windows.Forms.MenuItem menuItemOptions;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItemShow;
        private System.Windows.Forms.MenuItem menuItemShowCalls;
        private System.Windows.Forms.MenuItem menuItemShowPhoneBook;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.MenuItem menuItemShowPrices;
        private System.Windows.Forms.ContextMenu contextMenuPrices;
        private System.Windows.Forms.MenuItem menuItemAddPrice;
        private System.Windows.Forms.MenuItem menuItemPricesChange;
        private System.Windows.Forms.MenuItem menuItemPricesDelete;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemHelpContents;
        private System.Windows.Forms.MenuItem menuItemHelpAbout;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItemReports;
        private System.Windows.Forms.MenuItem menuItemReportsCalls;
        private System.Windows.Forms.MenuItem menuItemReportsPhoneBook;
        private System.Windows.Forms.MenuItem menuItemUpdateCalls;
        private System.Windows.Forms.MenuItem menuItemUpdatePrices;
        private System.Windows.Forms.MenuItem menuItemUpdatePhoneBook;
        private GlacialComponents.Controls.GlacialList lvCalls;
        private GlacialComponents.Controls.GlacialList lvPhoneBook;
        private GlacialComponents.Controls.GlacialList lvPrices;
        private System.Windows.Forms.ListBox lbCountry;
        private System.Windows.Forms.Label laCountry;
        private System.Windows.Forms.Panel panelPrices;
        private System.Windows.Forms.Panel panelPhoneBook;
        private System.Windows.Forms.Panel panelCalls;
        private System.Windows.Forms.Timer updateTimer;
        private System.Windows.Forms.MenuItem menuItemCallsCopyCell;
        private System.Windows.Forms.MenuItem menuItemCallsCopyRow;
        private System.Windows.Forms.ContextMenu contextMenuCalls;
        private System.Windows.Forms.ContextMenu contextMenuPhoneBook;
        private System.Windows.Forms.MenuItem menuItemPricesCopyCell;
        private System.Windows.Forms.MenuItem menuItemPricesCopyRow;
        private System.Windows.Forms.MenuItem menuItemPhoneBookCopyCell;
        private System.Windows.Forms.MenuItem menuItemPhoneBookCopyRow;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItemPhoneBookEdit;
        ///<summary>
        ///Required designer variable.
        ///</summary>
        private System.ComponentModel.Container components = null;

        private Settings mSettings;             // User settings.
        private Calls mCalls;                   // Holds all calls made from the phone.
        private PhoneBook mPhoneBook;           // Holds the phone book.
        
        private bool mIsUpdating = false;       // True while price ore calls logs are updated.
        private Prices mPrices = null;          // Holds all telephone prices.
        /// <summary>
        /// Answer to the question asked before a phone book update: true after Yes, false after No,
        /// and unchanged after Cancel. updatePhoneBook passes it to PhoneBook.lookUp on the worker
        /// thread.
        /// </summary>
        private bool mUpdateAllPhoneBookEntries = false;

        private System.ComponentModel.Component[] mUserComponents; // References used when saving/loading settings.

        /// <summary>
        /// Column index of the last cell clicked in any of the three lists, written by
        /// lv_ItemClickedEvent; -1 until the first click. The copy-cell handlers check it against
        /// their own list's bounds because the last click may have been in another list.
        /// </summary>
        private int mColumnClicked = -1;
        /// <summary>
        /// Row index of the last clicked cell, shared by all three lists in the same way as
        /// mColumnClicked.
        /// </summary>
        private int mItemClicked = -1;     

        public MainForm() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // Hide the phone book and price panels.
            panelPhoneBook.Visible = false;
            // The calls panel stays visible, so the call list is the first view shown, matching
            // the checked Show menu item.
            panelPrices.Visible = false;
        }
            
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if( disposing ) {
                if(components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            GlacialComponents.Controls.GLColumn GLColumn6 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn7 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn8 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn9 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn4 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn5 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn10 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn11 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn12 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn13 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn14 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn15 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn16 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn17 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn18 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn19 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn GLColumn20 = new GlacialComponents.Controls.GLColumn();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemUpdateCalls = new System.Windows.Forms.MenuItem();
            this.menuItemUpdatePrices = new System.Windows.Forms.MenuItem();
            this.menuItemUpdatePhoneBook = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemShow = new System.Windows.Forms.MenuItem();
            this.menuItemShowCalls = new System.Windows.Forms.MenuItem();
            this.menuItemShowPhoneBook = new System.Windows.Forms.MenuItem();
            this.menuItemShowPrices = new System.Windows.Forms.MenuItem();
            this.menuItemReports = new System.Windows.Forms.MenuItem();
            this.menuItemReportsCalls = new System.Windows.Forms.MenuItem();
            this.menuItemReportsPhoneBook = new System.Windows.Forms.MenuItem();
            this.menuItemTools = new System.Windows.Forms.MenuItem();
            this.menuItemOptions = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemHelpContents = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.contextMenuPrices = new System.Windows.Forms.ContextMenu();
            this.menuItemAddPrice = new System.Windows.Forms.MenuItem();
            this.menuItemPricesChange = new System.Windows.Forms.MenuItem();
            this.menuItemPricesDelete = new System.Windows.Forms.MenuItem();
            this.menuItemPricesCopyCell = new System.Windows.Forms.MenuItem();
            this.menuItemPricesCopyRow = new System.Windows.Forms.MenuItem();
            this.lvCalls = new GlacialComponents.Controls.GlacialList();
            this.contextMenuCalls = new System.Windows.Forms.ContextMenu();
            this.menuItemCallsCopyCell = new System.Windows.Forms.MenuItem();
            this.menuItemCallsCopyRow = new System.Windows.Forms.MenuItem();
            this.lvPhoneBook = new GlacialComponents.Controls.GlacialList();
            this.contextMenuPhoneBook = new System.Windows.Forms.ContextMenu();
            this.menuItemPhoneBookEdit = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemPhoneBookCopyCell = new System.Windows.Forms.MenuItem();
            this.menuItemPhoneBookCopyRow = new System.Windows.Forms.MenuItem();
            this.lvPrices = new GlacialComponents.Controls.GlacialList();
            this.lbCountry = new System.Windows.Forms.ListBox();
            this.laCountry = new System.Windows.Forms.Label();
            this.panelPrices = new System.Windows.Forms.Panel();
            this.panelPhoneBook = new System.Windows.Forms.Panel();
            this.panelCalls = new System.Windows.Forms.Panel();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.panelPrices.SuspendLayout();
            this.panelPhoneBook.SuspendLayout();
            this.panelCalls.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 499);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(848, 22);
            this.statusBar.TabIndex = 1;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuItemFile,
                                                                                      this.menuItemShow,
                                                                                      this.menuItemReports,
                                                                                      this.menuItemTools,
                                                                                      this.menuItem1});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.menuItemUpdateCalls,
                                                                                         this.menuItemUpdatePrices,
                                                                                         this.menuItemUpdatePhoneBook,
                                                                                         this.menuItem2,
                                                                                         this.menuItemExit});
            this.menuItemFile.Text = "Fil";
            // 
            // menuItemUpdateCalls
            // 
            this.menuItemUpdateCalls.Index = 0;
            this.menuItemUpdateCalls.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.menuItemUpdateCalls.Text = "Oppdater samtaler";
            this.menuItemUpdateCalls.Click += new System.EventHandler(this.menuItemUpdateCalls_Click);
            // 
            // menuItemUpdatePrices
            // 
            this.menuItemUpdatePrices.Index = 1;
            this.menuItemUpdatePrices.Text = "Oppdater priser";
            this.menuItemUpdatePrices.Click += new System.EventHandler(this.menuItemUpdatePrices_Click);
            // 
            // menuItemUpdatePhoneBook
            // 
            this.menuItemUpdatePhoneBook.Index = 2;
            this.menuItemUpdatePhoneBook.Text = "Oppdater adressebok...";
            this.menuItemUpdatePhoneBook.Click += new System.EventHandler(this.menuItemUpdatePhoneBook_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "-";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 4;
            this.menuItemExit.Text = "Avslutt";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemShow
            // 
            this.menuItemShow.Index = 1;
            this.menuItemShow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.menuItemShowCalls,
                                                                                         this.menuItemShowPhoneBook,
                                                                                         this.menuItemShowPrices});
            this.menuItemShow.Text = "Vis";
            // 
            // menuItemShowCalls
            // 
            this.menuItemShowCalls.Checked = true;
            this.menuItemShowCalls.Index = 0;
            this.menuItemShowCalls.RadioCheck = true;
            this.menuItemShowCalls.Text = "Samtaler";
            this.menuItemShowCalls.Click += new System.EventHandler(this.menuItemShowCalls_Click);
            // 
            // menuItemShowPhoneBook
            // 
            this.menuItemShowPhoneBook.Index = 1;
            this.menuItemShowPhoneBook.RadioCheck = true;
            this.menuItemShowPhoneBook.Text = "Nummer";
            this.menuItemShowPhoneBook.Click += new System.EventHandler(this.menuItemShowPhoneBook_Click);
            // 
            // menuItemShowPrices
            // 
            this.menuItemShowPrices.Index = 2;
            this.menuItemShowPrices.RadioCheck = true;
            this.menuItemShowPrices.Text = "Gjeldende telepriser";
            this.menuItemShowPrices.Click += new System.EventHandler(this.menuItemShowPrices_Click);
            // 
            // menuItemReports
            // 
            this.menuItemReports.Index = 2;
            this.menuItemReports.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                            this.menuItemReportsCalls,
                                                                                            this.menuItemReportsPhoneBook});
            this.menuItemReports.Text = "Rapporter";
            // 
            // menuItemReportsCalls
            // 
            this.menuItemReportsCalls.Index = 0;
            this.menuItemReportsCalls.Text = "Samtaler...";
            this.menuItemReportsCalls.Click += new System.EventHandler(this.menuItemReportsCalls_Click);
            // 
            // menuItemReportsPhoneBook
            // 
            this.menuItemReportsPhoneBook.Index = 1;
            this.menuItemReportsPhoneBook.Text = "Adressebok";
            this.menuItemReportsPhoneBook.Visible = false;
            // 
            // menuItemTools
            // 
            this.menuItemTools.Index = 3;
            this.menuItemTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.menuItemOptions});
            this.menuItemTools.Text = "Verktøy";
            // 
            // menuItemOptions
            // 
            this.menuItemOptions.Index = 0;
            this.menuItemOptions.Text = "Alternativer...";
            this.menuItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 4;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuItemHelpContents,
                                                                                      this.menuItem5,
                                                                                      this.menuItemHelpAbout});
            this.menuItem1.Text = "Hjelp";
            // 
            // menuItemHelpContents
            // 
            this.menuItemHelpContents.Index = 0;
            this.menuItemHelpContents.Text = "Innhold";
            this.menuItemHelpContents.Click += new System.EventHandler(this.menuItemHelpContents_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "-";
            // 
            // menuItemHelpAbout
            // 
            this.menuItemHelpAbout.Index = 2;
            this.menuItemHelpAbout.Text = "Om SelraTra";
            this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "Help.chm";
            // 
            // contextMenuPrices
            // 
            this.contextMenuPrices.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                               this.menuItemAddPrice,
                                                                                               this.menuItemPricesChange,
                                                                                               this.menuItemPricesDelete,
                                                                                               this.menuItemPricesCopyCell,
                                                                                               this.menuItemPricesCopyRow});
            this.contextMenuPrices.Popup += new System.EventHandler(this.contextMenuPrices_Popup);
            // 
            // menuItemAddPrice
            // 
            this.menuItemAddPrice.Index = 0;
            this.menuItemAddPrice.Text = "Legg til";
            this.menuItemAddPrice.Visible = false;
            this.menuItemAddPrice.Click += new System.EventHandler(this.menuItemAddPrice_Click);
            // 
            // menuItemPricesChange
            // 
            this.menuItemPricesChange.Index = 1;
            this.menuItemPricesChange.Text = "Endre";
            this.menuItemPricesChange.Visible = false;
            // 
            // menuItemPricesDelete
            // 
            this.menuItemPricesDelete.Index = 2;
            this.menuItemPricesDelete.Text = "Slett";
            this.menuItemPricesDelete.Visible = false;
            this.menuItemPricesDelete.Click += new System.EventHandler(this.menuItemPricesDelete_Click);
            // 
            // menuItemPricesCopyCell
            // 
            this.menuItemPricesCopyCell.Index = 3;
            this.menuItemPricesCopyCell.Text = "Kopier valgt celle";
            this.menuItemPricesCopyCell.Click += new System.EventHandler(this.menuItemPricesCopyCell_Click);
            // 
            // menuItemPricesCopyRow
            // 
            this.menuItemPricesCopyRow.Index = 4;
            this.menuItemPricesCopyRow.Text = "Kopier rad";
            this.menuItemPricesCopyRow.Click += new System.EventHandler(this.menuItemPricesCopyRow_Click);
            // 
            // lvCalls
            // 
            this.lvCalls.AlternateBackground = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.lvCalls.AlternatingColors = true;
            this.lvCalls.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
            this.lvCalls.BackColor = System.Drawing.SystemColors.Window;
            GLColumn6.Name = "chCallsType";
            GLColumn6.Text = "Type";
            GLColumn6.Width = 35;
            GLColumn7.ItemComparerType = GlacialComponents.Controls.Common.ItemComparerTypes.DateTime;
            GLColumn7.Name = "chCallsTime";
            GLColumn7.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn7.Text = "Tidspunkt";
            GLColumn7.Width = 115;
            GLColumn8.ItemComparerType = GlacialComponents.Controls.Common.ItemComparerTypes.DateTime;
            GLColumn8.Name = "chCallsDuration";
            GLColumn8.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn8.Text = "Varighet";
            GLColumn8.Width = 65;
            GLColumn9.Name = "chCallsFrom";
            GLColumn9.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn9.Text = "Fra";
            GLColumn9.Width = 230;
            GLColumn1.Name = "chCallsTo";
            GLColumn1.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn1.Text = "Til";
            GLColumn1.Width = 230;
            GLColumn2.ItemComparerType = GlacialComponents.Controls.Common.ItemComparerTypes.Float;
            GLColumn2.Name = "chCallsCost";
            GLColumn2.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn2.Text = "Kostnad";
            GLColumn2.Width = 60;
            this.lvCalls.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
                                                                                        GLColumn6,
                                                                                        GLColumn7,
                                                                                        GLColumn8,
                                                                                        GLColumn9,
                                                                                        GLColumn1,
                                                                                        GLColumn2});
            this.lvCalls.ContextMenu = this.contextMenuCalls;
            this.lvCalls.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.lvCalls.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
            this.lvCalls.ImageList = null;
            this.lvCalls.ItemHeight = 17;
            this.lvCalls.Location = new System.Drawing.Point(8, 8);
            this.lvCalls.MultiSelect = true;
            this.lvCalls.Name = "lvCalls";
            this.lvCalls.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.lvCalls.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.lvCalls.Size = new System.Drawing.Size(834, 480);
            this.lvCalls.TabIndex = 5;
            this.lvCalls.Text = "glacialList1";
            this.lvCalls.UnfocusedSelectionColor = System.Drawing.SystemColors.Highlight;
            this.lvCalls.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvCalls_KeyPress);
            this.lvCalls.ItemClickedEvent += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.lv_ItemClickedEvent);
            // 
            // contextMenuCalls
            // 
            this.contextMenuCalls.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                              this.menuItemCallsCopyCell,
                                                                                              this.menuItemCallsCopyRow});
            this.contextMenuCalls.Popup += new System.EventHandler(this.contextMenuCalls_Popup);
            // 
            // menuItemCallsCopyCell
            // 
            this.menuItemCallsCopyCell.Index = 0;
            this.menuItemCallsCopyCell.Text = "Kopier valgt celle";
            this.menuItemCallsCopyCell.Click += new System.EventHandler(this.menuItemCallsCopyCell_Click);
            // 
            // menuItemCallsCopyRow
            // 
            this.menuItemCallsCopyRow.Index = 1;
            this.menuItemCallsCopyRow.Text = "Kopier rad";
            this.menuItemCallsCopyRow.Click += new System.EventHandler(this.menuItemCallsCopyRow_Click);
            // 
            // lvPhoneBook
            // 
            this.lvPhoneBook.AlternateBackground = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.lvPhoneBook.AlternatingColors = true;
            this.lvPhoneBook.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
            this.lvPhoneBook.BackColor = System.Drawing.SystemColors.Window;
            GLColumn10.Name = "chPhoneBookNumber";
            GLColumn10.Text = "Nummer";
            GLColumn10.Width = 75;
            GLColumn11.Name = "chPhoneBookName";
            GLColumn11.Text = "Navn";
            GLColumn11.Width = 130;
            GLColumn12.Name = "chPhoneBookAddress";
            GLColumn12.Text = "Adresse";
            GLColumn12.Width = 150;
            GLColumn13.Name = "chPhoneBookPostalCode";
            GLColumn13.Text = "Postnr.";
            GLColumn13.Width = 62;
            GLColumn14.Name = "chPhoneBookCity";
            GLColumn14.Text = "Poststed";
            GLColumn14.Width = 139;
            this.lvPhoneBook.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
                                                                                            GLColumn10,
                                                                                            GLColumn11,
                                                                                            GLColumn12,
                                                                                            GLColumn13,
                                                                                            GLColumn14});
            this.lvPhoneBook.ContextMenu = this.contextMenuPhoneBook;
            this.lvPhoneBook.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
            this.lvPhoneBook.ImageList = null;
            this.lvPhoneBook.ItemHeight = 17;
            this.lvPhoneBook.Location = new System.Drawing.Point(8, 8);
            this.lvPhoneBook.MultiSelect = true;
            this.lvPhoneBook.Name = "lvPhoneBook";
            this.lvPhoneBook.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.lvPhoneBook.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.lvPhoneBook.Size = new System.Drawing.Size(832, 480);
            this.lvPhoneBook.TabIndex = 6;
            this.lvPhoneBook.Text = "glacialList1";
            this.lvPhoneBook.UnfocusedSelectionColor = System.Drawing.SystemColors.Highlight;
            this.lvPhoneBook.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvPhoneBook_KeyPress);
            this.lvPhoneBook.ItemClickedEvent += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.lv_ItemClickedEvent);
            this.lvPhoneBook.DoubleClick += new System.EventHandler(this.lvPhoneBook_DoubleClick);
            // 
            // contextMenuPhoneBook
            // 
            this.contextMenuPhoneBook.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                 this.menuItemPhoneBookEdit,
                                                                                                 this.menuItem4,
                                                                                                 this.menuItemPhoneBookCopyCell,
                                                                                                 this.menuItemPhoneBookCopyRow});
            this.contextMenuPhoneBook.Popup += new System.EventHandler(this.contextMenuPhoneBook_Popup);
            // 
            // menuItemPhoneBookEdit
            // 
            this.menuItemPhoneBookEdit.Index = 0;
            this.menuItemPhoneBookEdit.Text = "Endre";
            this.menuItemPhoneBookEdit.Click += new System.EventHandler(this.menuItemPhoneBookEdit_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "-";
            // 
            // menuItemPhoneBookCopyCell
            // 
            this.menuItemPhoneBookCopyCell.Index = 2;
            this.menuItemPhoneBookCopyCell.Text = "Kopier valgt celle";
            this.menuItemPhoneBookCopyCell.Click += new System.EventHandler(this.menuItemPhoneBookCopyCell_Click);
            // 
            // menuItemPhoneBookCopyRow
            // 
            this.menuItemPhoneBookCopyRow.Index = 3;
            this.menuItemPhoneBookCopyRow.Text = "Kopier rad";
            this.menuItemPhoneBookCopyRow.Click += new System.EventHandler(this.menuItemPhoneBookCopyRow_Click);
            // 
            // lvPrices
            // 
            this.lvPrices.AlternateBackground = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.lvPrices.AlternatingColors = true;
            this.lvPrices.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
            this.lvPrices.BackColor = System.Drawing.SystemColors.Window;
            GLColumn15.Name = "chPricesNumber";
            GLColumn15.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn15.Text = "Nummer/Prefix";
            GLColumn15.Width = 101;
            GLColumn16.ItemComparerType = GlacialComponents.Controls.Common.ItemComparerTypes.Float;
            GLColumn16.Name = "chPricesMinutePrice";
            GLColumn16.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn16.Text = "Minuttpris";
            GLColumn16.Width = 60;
            GLColumn17.ItemComparerType = GlacialComponents.Controls.Common.ItemComparerTypes.Float;
            GLColumn17.Name = "chPricesStartPrice";
            GLColumn17.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn17.Text = "Startavgift";
            GLColumn17.Width = 60;
            GLColumn3.Name = "chPricesFree";
            GLColumn3.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn3.Text = "Gratis";
            GLColumn3.Width = 39;
            GLColumn4.Name = "chPricesValidFrom";
            GLColumn4.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn4.Text = "Gyldig fra";
            GLColumn4.Width = 80;
            GLColumn5.Name = "chPricesValidTo";
            GLColumn5.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn5.Text = "Gyldig til";
            GLColumn5.Width = 80;
            GLColumn18.Name = "chPricesDays";
            GLColumn18.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn18.Text = "Dager";
            GLColumn18.Width = 60;
            GLColumn19.ItemComparerType = GlacialComponents.Controls.Common.ItemComparerTypes.Float;
            GLColumn19.Name = "chPricesFromHour";
            GLColumn19.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn19.Text = "Fra kl.";
            GLColumn19.Width = 60;
            GLColumn20.ItemComparerType = GlacialComponents.Controls.Common.ItemComparerTypes.Float;
            GLColumn20.Name = "chPricesToHour";
            GLColumn20.SortType = GlacialComponents.Controls.Common.SortTypes.MergeSort;
            GLColumn20.Text = "Til kl.";
            GLColumn20.Width = 60;
            this.lvPrices.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
                                                                                         GLColumn15,
                                                                                         GLColumn16,
                                                                                         GLColumn17,
                                                                                         GLColumn3,
                                                                                         GLColumn4,
                                                                                         GLColumn5,
                                                                                         GLColumn18,
                                                                                         GLColumn19,
                                                                                         GLColumn20});
            this.lvPrices.ContextMenu = this.contextMenuPrices;
            this.lvPrices.HotTrackingColor = System.Drawing.SystemColors.HotTrack;
            this.lvPrices.ImageList = null;
            this.lvPrices.ItemHeight = 17;
            this.lvPrices.Location = new System.Drawing.Point(200, 8);
            this.lvPrices.MultiSelect = true;
            this.lvPrices.Name = "lvPrices";
            this.lvPrices.SelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.lvPrices.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.lvPrices.Size = new System.Drawing.Size(640, 480);
            this.lvPrices.TabIndex = 7;
            this.lvPrices.Text = "glacialList1";
            this.lvPrices.UnfocusedSelectionColor = System.Drawing.SystemColors.Highlight;
            this.lvPrices.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvPrices_KeyPress);
            this.lvPrices.ItemClickedEvent += new GlacialComponents.Controls.GlacialList.ClickedEventHandler(this.lv_ItemClickedEvent);
            // 
            // lbCountry
            // 
            this.lbCountry.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.lbCountry.Location = new System.Drawing.Point(8, 24);
            this.lbCountry.Name = "lbCountry";
            this.lbCountry.Size = new System.Drawing.Size(184, 459);
            this.lbCountry.Sorted = true;
            this.lbCountry.TabIndex = 8;
            this.lbCountry.SelectedIndexChanged += new System.EventHandler(this.lbCountry_SelectedIndexChanged);
            // 
            // laCountry
            // 
            this.laCountry.Location = new System.Drawing.Point(8, 8);
            this.laCountry.Name = "laCountry";
            this.laCountry.Size = new System.Drawing.Size(176, 16);
            this.laCountry.TabIndex = 9;
            this.laCountry.Text = "Velg land";
            // 
            // panelPrices
            // 
            this.panelPrices.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
            this.panelPrices.Controls.Add(this.lvPrices);
            this.panelPrices.Controls.Add(this.lbCountry);
            this.panelPrices.Controls.Add(this.laCountry);
            this.panelPrices.Location = new System.Drawing.Point(0, 0);
            this.panelPrices.Name = "panelPrices";
            this.panelPrices.Size = new System.Drawing.Size(848, 496);
            this.panelPrices.TabIndex = 10;
            // 
            // panelPhoneBook
            // 
            this.panelPhoneBook.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
            this.panelPhoneBook.Controls.Add(this.lvPhoneBook);
            this.panelPhoneBook.Location = new System.Drawing.Point(0, 0);
            this.panelPhoneBook.Name = "panelPhoneBook";
            this.panelPhoneBook.Size = new System.Drawing.Size(848, 496);
            this.panelPhoneBook.TabIndex = 11;
            // 
            // panelCalls
            // 
            this.panelCalls.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
            this.panelCalls.Controls.Add(this.lvCalls);
            this.panelCalls.Location = new System.Drawing.Point(0, 0);
            this.panelCalls.Name = "panelCalls";
            this.panelCalls.Size = new System.Drawing.Size(848, 496);
            this.panelCalls.TabIndex = 12;
            // 
            // updateTimer
            // 
            this.updateTimer.Enabled = true;
            this.updateTimer.Interval = 60000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(848, 521);
            this.Controls.Add(this.panelCalls);
            this.Controls.Add(this.panelPhoneBook);
            this.Controls.Add(this.panelPrices);
            this.Controls.Add(this.statusBar);
            this.helpProvider.SetHelpKeyword(this, "msits:Help.chm::/Overview.html");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.Name = "MainForm";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "SelraTra";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panelPrices.ResumeLayout(false);
            this.panelPhoneBook.ResumeLayout(false);
            this.panelCalls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            // Visual styles must be enabled before the first window is created, so this comes
            // before Application.Run.
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Startup sequence. Each data set is loaded in turn, and the views are filled only once
        /// calls, phone book and prices all exist, because addCall looks up names in mPhoneBook.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e) {

            #region Initialize
            // Create and display a splash form
            SplashForm form = new SplashForm();
            // The splash form is shown without a modal loop, so each step calls Refresh to repaint
            // it while this thread stays busy.
            form.Show();
            form.labelProgress.Text += "SelraTra versjon " + mVersion + 
                "\n\nCopyright (c) 2004 - Ola Nordmann\nModified 2005 - Kari Hansen" +
                "\n\n\n+ Laster innstillinger\n";
            form.Refresh();
			
            // Load settings.
            mSettings = Settings.load();
            // Add user controls available for the settings file.
            mUserComponents = new System.ComponentModel.Component[] {this.lvCalls, this.lvPhoneBook, this.lvPrices, this};
            // Load window settings.
            loadSettings();

            // Load call list
            form.labelProgress.Text += "+ Laster samtaler\n";
            // mUserComponents must be assigned before loadSettings, which passes that array to
            // deserializeComponents.
            form.Refresh();
            mCalls = Calls.load();
            // A one-time clean-up of numbers, gated by mFixedJavascriptNumbers. That flag is set
            // and saved only after the phone book pass below, so a missing call store does not
            // stop the clean-up from being marked done.
            if (mCalls != null && !mSettings.mFixedJavascriptNumbers) {
                form.labelProgress.Text += "+ Fjerner Javascript i nummer i samtalelisten\n";
                form.Refresh();
                mCalls.fixJavaScriptNumbers();
                mCalls.save();
            } else if (mCalls == null) {
                // With no stored calls, an empty Calls object is created and saved so later code
                // can rely on mCalls being non-null.
                mCalls = new Calls();
                mCalls.save();
            }
            
            // Load phone book
            form.labelProgress.Text += "+ Laster adressebok\n";
            form.Refresh();
            mPhoneBook = PhoneBook.load();
            // Runs under the same flag as the call clean-up. The flag is saved afterward so
            // neither pass runs again on the next start.
            if (!mSettings.mFixedJavascriptNumbers) {
                form.labelProgress.Text += "+ Fjerner javascript i nummer i adresseboken\n";
                form.Refresh();
                mPhoneBook.fixJavaScriptNumbers();
                mPhoneBook.save();
                mSettings.mFixedJavascriptNumbers = true;
                mSettings.save();
            }
            
            // Load prices.
            form.labelProgress.Text += "+ Laster priser\n";
            form.Refresh();
            mPrices = Prices.load();
            
            // Load country codes into list box.
            ArrayList countries = CountryCodes.getInstance().getCountryNames();
            // Duplicate names are skipped. Because lbCountry.Sorted is true, the box lists
            // countries alphabetically whatever order getCountryNames returns.
            foreach (object country in countries) {
                if (!lbCountry.Items.Contains(country)) 
                  lbCountry.Items.Add(country);
            }
            
            // Update display
            form.labelProgress.Text += "+ Oppdaterer visning\n";
            form.Refresh();
            // updateCallView recomputes costs from mPrices, so it needs the prices loaded on the
            // line above.
            updateCallView();
            updatePhoneBookView();
            updatePriceView();
            
            // Done
            form.labelProgress.Text += "\nInitialisering fullført\n";
            form.Refresh();
            // Keeps the splash form on screen for two seconds. This blocks the UI thread, so the
            // main window is not responsive until the splash closes.
            Thread.Sleep(2000);
            form.Close();
            #endregion

        }

        #region MainMenu Handling
        /// <summary>
        /// Copies the current settings into the dialog and writes them back only on OK. The dialog
        /// is disposed on every path.
        /// </summary>
        private void menuItemOptions_Click(object sender, System.EventArgs e) {
            SettingsForm form = new SettingsForm();
            if (mSettings != null) {
                form.tbUserName.Text = mSettings.mUserName;
                form.tbPassword.Text = mSettings.mPassword;
                form.tbPhoneNo.Text = mSettings.mPhoneNo;
                form.cbUpdatePrices.Checked = mSettings.mUpdatePrices;
                form.cbUpdateCalls.Checked = mSettings.mUpdateCalls;
                form.cbMarkTodaysCalls.Checked = mSettings.mMarkTodaysCalls;
                form.cbMarkLostCalls.Checked = mSettings.mMarkLostCalls;
            } else {
                // With no settings object, the dialog opens with its default field values and a
                // fresh Settings receives the result.
                mSettings = new Settings();
            }

            if (form.ShowDialog(this) == DialogResult.OK) {
                mSettings.mUserName = form.tbUserName.Text;
                mSettings.mPassword = form.tbPassword.Text;
                mSettings.mPhoneNo = form.tbPhoneNo.Text;
                mSettings.mUpdatePrices = form.cbUpdatePrices.Checked;
                mSettings.mUpdateCalls = form.cbUpdateCalls.Checked;
                mSettings.mMarkTodaysCalls = form.cbMarkTodaysCalls.Checked;
                mSettings.mMarkLostCalls = form.cbMarkLostCalls.Checked;
                // Settings are saved right away, so a later crash does not lose the new
                // credentials or options.
                mSettings.save();
            }
            form.Dispose();
        }
        #endregion

        #region Help methods

        /// <summary>
        /// Adds a call to the call list view.
        /// </summary>
        private void addCall(Call call, String type) {
            // Number format info.
            NumberFormatInfo nfi = new NumberFormatInfo();
            // Formats costs with two decimals and a comma separator, so a cost of 12.5 is shown as
            // "12,50" whatever the thread culture is.
            nfi.NumberDecimalDigits = 2;
            nfi.NumberDecimalSeparator = ",";
            
            // Find names.
            PhoneBookEntry fromEntry = mPhoneBook[call.mFrom];
            // Phone book lookups by the raw numbers stored in the call. The results may be null,
            // which is handled below.
            PhoneBookEntry toEntry = mPhoneBook[call.mTo];
            
            // Create list item.
            GlacialComponents.Controls.GLItem item = new GlacialComponents.Controls.GLItem();
            item.Text = type; 
            // The lost-call colour wins over the today colour. A lost call made today is pink when
            // lost calls are marked, and yellow only when they are not.
            if ((type.Equals("T") == true) && mSettings.mMarkLostCalls) {
                item.BackColor = Color.FromArgb(255, 220, 220);
            } else if (mSettings.mMarkTodaysCalls && call.mBeginning.Date == DateTime.Today) {
                item.BackColor = Color.FromArgb(255, 255, 192);
            }
            // Subitems are filled by column index, and the order must match the columns built in
            // InitializeComponent: type, time, duration, from, to, cost.
            item.SubItems[1].Text = call.mBeginning.ToString();

            // DateTime.MaxValue as the end time is shown as zero duration. Otherwise the span is
            // printed directly, so a call from 10:00:00 to 10:03:25 shows "00:03:25".
            if (call.mEnd == DateTime.MaxValue) {
                item.SubItems[2].Text = "00:00:00";
            }else{
                TimeSpan ts = call.mEnd - call.mBeginning;
                item.SubItems[2].Text = ts.ToString();
            }

            // A name is shown only for an entry whose lookup succeeded, as "(number) name".
            // Otherwise the raw number from the call is shown.
            if ((fromEntry != null) && (!fromEntry.mNotFound)) {
                item.SubItems[3].Text = 
                    String.Format("({0}) {1}", fromEntry.mPhoneNumber, fromEntry.mName);
            }else {
                item.SubItems[3].Text = call.mFrom;
            }

            if ((toEntry != null) && (!toEntry.mNotFound)) {
                item.SubItems[4].Text = 
                    String.Format("({0}) {1}", toEntry.mPhoneNumber, toEntry.mName);
            }else {
                item.SubItems[4].Text = call.mTo;
            }

            // A cost of -1 is shown as "0,00" rather than a negative amount.
            if (call.mCost == -1) {
                item.SubItems[5].Text = "0,00";
            }else{
                item.SubItems[5].Text = call.mCost.ToString("0.00", nfi);
            }
            lvCalls.Items.Add(item);
        }
        
        /// <summary>
        /// Update the calls list view.
        /// </summary>
        private void updateCallView() {
            // Called before mCalls exists on some paths, for example from the Show menu, so a
            // missing call store leaves the view untouched.
            if (mCalls == null) {
                return;
            }
            if (mPrices != null) {
                // Costs are recalculated from the current prices on every refresh, so a price
                // update shows up the next time this view is rebuilt.
                mCalls.updateCosts(mPrices);
            }
            // The list is rebuilt from scratch. The type letters passed here, "I", "U" and "T",
            // are what addCall uses to choose the lost-call colour.
            lvCalls.Items.Clear();
            foreach (Call c in mCalls.mIncomingCalls) {
                addCall(c, "I");
            }
            foreach (Call c in mCalls.mOutgoingCalls) {
                addCall(c, "U");
            }
            foreach (Call c in mCalls.mLostCalls) {
                addCall(c, "T");
            }
            // Column 1 holds the call time and uses a DateTime comparer, so this puts the newest
            // calls first.
            lvCalls.Columns[1].SortDirection = System.DirectoryServices.SortDirection.Descending;
            lvCalls.Columns[1].Sort();
        }
        
        /// <summary>
        /// Update the phone book list view.
        /// </summary>
        private void updatePhoneBookView() {
            lvPhoneBook.Items.Clear();
            // Null name or address fields become empty strings, so every subitem has text for
            // sorting and copying.
            foreach (DictionaryEntry de in mPhoneBook.mPhoneBook) {
                PhoneBookEntry entry = (PhoneBookEntry)de.Value;
                GlacialComponents.Controls.GLItem item = new GlacialComponents.Controls.GLItem();
                
                item.Text = entry.mPhoneNumber;
                if (entry.mName != null) item.SubItems[1].Text = entry.mName;
                    else item.SubItems[1].Text = "";
                if (entry.mAddress != null) item.SubItems[2].Text = entry.mAddress;
                    else item.SubItems[2].Text = "";
                if (entry.mPostalCode != null) item.SubItems[3].Text = entry.mPostalCode;
                    else item.SubItems[3].Text = "";
                if (entry.mCity != null) item.SubItems[4].Text = entry.mCity;
                    else item.SubItems[4].Text = "";

                lvPhoneBook.Items.Add(item);
            }
        }

        /// <summary>
        /// Gets the calls from the telephone bill.
        /// </summary>
        private void updateCalls() {
            // Runs on the worker thread started by menuItemUpdateCalls_Click. The flag test and
            // set happen under one lock, so a second update started at the same time returns here.
            if (mSettings == null) {
                return;
            }
            lock(this) {
                if (mIsUpdating) {
                    return;
                } else {
                    mIsUpdating = true;    
                }    
            }
            
            // Set status bar. This runs on a thread of its own, so the window is changed through
            // Invoke, on the window's thread.
            Invoke((MethodInvoker)delegate { statusBar.Text = "Oppdaterer samtaler..."; });

            // Create the actual grabber.
            RenreniaGrabber grabber = new RenreniaGrabber(mSettings.mUserName, mSettings.mPassword, mSettings.mPhoneNo);
            // On a failed login the user is told, the three update menu items are turned back on,
            // and the flag is cleared so a later attempt can run.
            if (grabber.login() == false ) {
                Invoke((MethodInvoker)delegate {
                    MessageBox.Show(this, "Brukernavn eller passord er feil.", 
                        "Feilmelding", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuItemUpdatePrices.Enabled = true;
                    menuItemUpdateCalls.Enabled = true;
                    menuItemUpdatePhoneBook.Enabled = true;
                });
                lock(this) {
                    mIsUpdating = false;
                }
                return;
            }
            Calls newCalls = grabber.getCalls();

            // Merge calls with earlier calls.
            if (mCalls != null) {
                // New calls are merged into the existing list, or become the list when none
                // exists. The merged list is then cleaned of one-hour-offset calls and saved
                // before the phone book work starts.
                mCalls.merge(newCalls);
            } else {
                mCalls = newCalls;
            }
            mCalls.removeOneHourOffsetCalls();
            mCalls.save();

            // The count reported is that of the downloaded calls, not of the merged list.
            Invoke((MethodInvoker)delegate { statusBar.Text = newCalls.countCalls() + " samtaler hentet. Oppdaterer telefonbok..."; });
            
            // Every number on either side of every stored call is added to the phone book if
            // absent, so lookUp can then try to resolve names for new numbers.
            foreach (Call call in mCalls.mIncomingCalls) {
                mPhoneBook.insertIfMissing(call.mFrom);
                mPhoneBook.insertIfMissing(call.mTo);
            }
            foreach (Call call in mCalls.mOutgoingCalls) {
                mPhoneBook.insertIfMissing(call.mFrom);
                mPhoneBook.insertIfMissing(call.mTo);
            }
            foreach (Call call in mCalls.mLostCalls) {
                mPhoneBook.insertIfMissing(call.mFrom);
                mPhoneBook.insertIfMissing(call.mTo);
            }
            mPhoneBook.lookUp();
            Invoke((MethodInvoker)delegate { statusBar.Text = "Telefonbok oppdatert."; });
            mPhoneBook.save();
            
            // Update view
            Invoke((MethodInvoker)delegate {
                updateCallView();
                updatePhoneBookView();
            
                // Change status bar.
                statusBar.Text = "";
                menuItemUpdatePrices.Enabled = true;
                menuItemUpdateCalls.Enabled = true;
                menuItemUpdatePhoneBook.Enabled = true;
            });

            lock(this) {
                mIsUpdating = false;
            }
        }
        #endregion

        #region MenuItem event handlers
        /// <summary>
        /// The update menu items are disabled here, on the UI thread, and the worker turns them
        /// back on through Invoke when it finishes.
        /// </summary>
        private void menuItemUpdateCalls_Click(object sender, System.EventArgs e) {
            // Start a new thread to download data.
            Thread updateThread = new Thread(new ThreadStart(updateCalls));
            updateThread.Start();
            
            menuItemUpdatePrices.Enabled = false;
            menuItemUpdateCalls.Enabled = false;
            menuItemUpdatePhoneBook.Enabled = false;
        }

        /// <summary>
        /// Only the calls view is rebuilt on switching, so phone book edits made elsewhere show up
        /// in the call names. The three Checked and Visible assignments keep exactly one view
        /// marked and shown.
        /// </summary>
        private void menuItemShowCalls_Click(object sender, System.EventArgs e) {
            updateCallView();
            menuItemShowCalls.Checked = true;
            menuItemShowPhoneBook.Checked = false;
            menuItemShowPrices.Checked = false;
            panelCalls.Visible = true;
            panelPhoneBook.Visible = false;
            panelPrices.Visible = false;
        }

        private void menuItemShowPhoneBook_Click(object sender, System.EventArgs e) {
            menuItemShowCalls.Checked = false;
            menuItemShowPhoneBook.Checked = true;
            menuItemShowPrices.Checked = false;
            panelCalls.Visible = false;
            panelPhoneBook.Visible = true;
            panelPrices.Visible = false;
        }
        
        private void menuItemShowPrices_Click(object sender, System.EventArgs e) {
            menuItemShowCalls.Checked = false;
            menuItemShowPhoneBook.Checked = false;
            menuItemShowPrices.Checked = true;
            panelCalls.Visible = false;
            panelPhoneBook.Visible = false;
            panelPrices.Visible = true;
        }

        /// <summary>
        /// Opens the editor for the first selected row, using that row's number column as the phone
        /// book key.
        /// </summary>
        private void lvPhoneBook_DoubleClick(object sender, System.EventArgs e) {
            if (lvPhoneBook.SelectedItems.Count == 0) {
                return;
            }
            PhoneBookForm form = new PhoneBookForm();
            PhoneBookEntry entry = mPhoneBook[((GlacialComponents.Controls.GLItem)lvPhoneBook.SelectedItems[0]).Text];
            form.Text = entry.mPhoneNumber;
            form.tbName.Text = entry.mName;
            form.tbAddress.Text = entry.mAddress;
            form.tbPostalCode.Text = entry.mPostalCode;
            form.tbCity.Text = entry.mCity;
            if (form.ShowDialog(this) == DialogResult.OK) {
                entry.mName = form.tbName.Text;
                entry.mAddress = form.tbAddress.Text;
                entry.mPostalCode = form.tbPostalCode.Text;
                entry.mCity = form.tbCity.Text;
                // A hand-edited entry is marked found and edited, so addCall shows its name and
                // the update prompt can treat it separately.
                entry.mNotFound = false;
                entry.mEdited = true;
                mPhoneBook[entry.mPhoneNumber] = entry;
                mPhoneBook.save();
            }
            form.Dispose();
            // Both views are rebuilt even after Cancel, because the call list shows names taken
            // from the phone book.
            updatePhoneBookView();
            updateCallView();
        }
        
        private void menuItemExit_Click(object sender, System.EventArgs e) {
            this.Close();
        }
        
        #endregion
        
        #region contextMenuPrices Event Handlers
        
        // Clears the price view. Called on the window's thread.
        private void updatePriceView() {
            lvPrices.Items.Clear();
        }

        private void menuItemAddPrice_Click(object sender, System.EventArgs e) {
        }

        private void menuItemPricesDelete_Click(object sender, System.EventArgs e) {
        }
        #endregion

        private void menuItemHelpContents_Click(object sender, System.EventArgs e) {
            Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.Topic, "msits:Help.chm::/Overview.html");
        }

        private void menuItemHelpAbout_Click(object sender, System.EventArgs e) {
            AboutForm aboutForm = new AboutForm(mVersion);
            aboutForm.ShowDialog(this);
            aboutForm.Dispose();
        }

        private void menuItemReportsCalls_Click(object sender, System.EventArgs e) {
            // With an empty phone book no report form is opened and nothing is shown to the user.
            if (mPhoneBook.mPhoneBook.Count == 0) {
                return;
            }
            CallsReportForm form = new CallsReportForm(mCalls, mPhoneBook);
            form.ShowDialog(this);
            form.Dispose();
        }

        /// <summary>
        /// Serializes the layout of the three lists and the form into the shared window-settings
        /// table under a fixed key. loadSettings reads the same key.
        /// </summary>
        private void saveSettings() {
            // Save list view settings
            ArrayList settings = Settings.serializeComponents(mUserComponents);
            Settings.mInstance.mWindowSettings["MainForm.defaultSettings"] = settings;
        }

        private void loadSettings() {
            // The key is absent on a first run, and then the designer layout stays as it is.
            ArrayList settings = (ArrayList)Settings.mInstance.mWindowSettings["MainForm.defaultSettings"];
            if (settings != null) {
                Settings.deserializeComponents(settings, mUserComponents);
            }
        }
        
        // Called by other thread.
        private void updatePrices() {
            // Runs on a worker thread. The same flag as the call update keeps price and call
            // downloads from overlapping.
            lock(this) {
                if (mIsUpdating) {
                    return;
                }
                mIsUpdating = true;
            }
            Invoke((MethodInvoker)delegate { statusBar.Text = "Oppdaterer priser..."; });
            mPrices.update();
            mPrices.save();
            Invoke((MethodInvoker)delegate {
                // updatePriceView only clears the price list, so after an update the user has to
                // pick a country again to see the new prices.
                updatePriceView();
                statusBar.Text = "";
                menuItemUpdatePrices.Enabled = true;
                menuItemUpdateCalls.Enabled = true;
                menuItemUpdatePhoneBook.Enabled = true;
            });

            lock(this) {
                mIsUpdating = false;
            }
        }

        private void menuItemUpdatePrices_Click(object sender, System.EventArgs e) {
            Thread updateThread = new Thread(new ThreadStart(updatePrices));
            updateThread.Start();
            menuItemUpdatePrices.Enabled = false;
            menuItemUpdateCalls.Enabled = false;
            menuItemUpdatePhoneBook.Enabled = false;
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // The layout is put into the settings table before mSettings.save() is called.
            saveSettings();
            mSettings.save();
        }
        
        // Called by other thread.
        private void updatePhoneBook() {
            lock(this) {
                if (mIsUpdating) {
                    return;
                }
                mIsUpdating = true;
            }
            Invoke((MethodInvoker)delegate { statusBar.Text = "Oppdaterer adresseboken..."; });
            // Runs on a worker thread. Unlike updateCalls, the view is refreshed before the phone
            // book is saved, and the menu items are re-enabled in a second Invoke afterward.
            mPhoneBook.lookUp(mUpdateAllPhoneBookEntries);
            Invoke((MethodInvoker)delegate {
                statusBar.Text = "";
                updatePhoneBookView();
            });
            mPhoneBook.save();
            
            Invoke((MethodInvoker)delegate {
                menuItemUpdatePrices.Enabled = true;
                menuItemUpdateCalls.Enabled = true;
                menuItemUpdatePhoneBook.Enabled = true;
            });
            
            lock(this) {
                mIsUpdating = false;
            }
        }

        private void menuItemUpdatePhoneBook_Click(object sender, System.EventArgs e) {
            String messageText;
            String captionText;
            MessageBoxButtons buttons;
            DialogResult result;

            messageText = "Vil du oppdatere oppføringer du har endret på?";
            captionText = "Oppdatere adressebok";
            buttons = MessageBoxButtons.YesNoCancel;
            // The second button, No, is the default, so pressing Enter does not choose the Yes
            // answer.
            result = MessageBox.Show(this, messageText, captionText, 
                buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes) {
                mUpdateAllPhoneBookEntries = true;
            } else if (result == DialogResult.No) {
                mUpdateAllPhoneBookEntries = false;
            }

            // Cancel starts no thread and leaves the menu items enabled.
            if (result != DialogResult.Cancel) {
                Thread updateThread = new Thread(new ThreadStart(updatePhoneBook));
                updateThread.Start();
            
                menuItemUpdatePrices.Enabled = false;
                menuItemUpdateCalls.Enabled = false;
                menuItemUpdatePhoneBook.Enabled = false;
            }
        }

        private void lbCountry_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Shows every price for every dialling code of the chosen country. The list is cleared
            // first, so each selection replaces the previous rows.
            ArrayList codes = CountryCodes.getInstance().getCountryCodes(lbCountry.SelectedItem.ToString());
            lvPrices.Items.Clear();
            foreach (object code in codes) {
                ArrayList prices = mPrices.getPrices((string)code);
                foreach (Price price in prices) {
                    GlacialComponents.Controls.GLItem item = new GlacialComponents.Controls.GLItem();
                    item.Text = price.mPrefix;
                    item.SubItems[1].Text = price.mPrice.ToString("0.00");
                    item.SubItems[2].Text = price.mStartingPrice.ToString("0.00");
                    item.SubItems[3].Text = price.mFreeMinutes.ToString();
                    // DateTime.MinValue and MaxValue mark an open start or end and are shown as
                    // "-".
                    if (price.mFrom != DateTime.MinValue) {
                        item.SubItems[4].Text = price.mFrom.ToShortDateString();
                    } else {
                        item.SubItems[4].Text = "-";
                    }
                    if (price.mTo != DateTime.MaxValue) {
                        item.SubItems[5].Text = price.mTo.ToShortDateString();
                    } else {
                        item.SubItems[5].Text = "-";
                    }
                    item.SubItems[6].Text = price.getDaysString();
                    item.SubItems[7].Text = price.mStartTimeOfDay.ToString();
                    item.SubItems[8].Text = price.mEndTimeOfDay.ToString();
                    // A price is coloured pink when today's date is outside its validity range.
                    // Open ends at MinValue or MaxValue never cause this on their side.
                    if (price.mFrom.Date > DateTime.Now.Date || DateTime.Now.Date > price.mTo.Date) {
                        item.BackColor = Color.FromArgb(255, 220, 220);
                    }
                    lvPrices.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Fires every 60000 ms. The timer is stopped while the handler runs so a slow tick cannot
        /// overlap the next one.
        /// </summary>
        private void updateTimer_Tick(object sender, System.EventArgs e) {
            updateTimer.Enabled = false;
            // Update prices if needed.
            if ((mSettings.mUpdatePrices == true) &&
                (mSettings.mLastPriceUpdate.AddHours(Settings.mUpdatePriceInterval) < DateTime.Now)) {
                // The time of the last update is recorded when the worker is started, not when it
                // finishes. A start that returns early because another update is running still
                // counts as done.
                menuItemUpdatePrices_Click(null, null);
                mSettings.mLastPriceUpdate = DateTime.Now;
                mSettings.save();
            }
            // Update calls if needed.
            if ((mSettings.mUpdateCalls == true) &&
                (mSettings.mLastCallsUpdate.AddHours(Settings.mUpdateCallsInterval) < DateTime.Now)) {
                menuItemUpdateCalls_Click(null, null);
                mSettings.mLastCallsUpdate = DateTime.Now;
                mSettings.save();
            }
            updateTimer.Enabled = true;
        }

        /// <summary>
        /// Shared by all three lists, so the stored position always belongs to whichever list was
        /// clicked last.
        /// </summary>
        private void lv_ItemClickedEvent(object source, GlacialComponents.Controls.GLClickEventArgs e) {
            mColumnClicked = e.ColumnIndex;
            mItemClicked = e.ItemIndex;
        }


        // Runs through all selected rows and adds the cells to the clipboard.
        private void copyListRows(GlacialComponents.Controls.GlacialList list) {
            // Each cell is followed by a tab and each row by a newline. A row with cells "I" and
            // "12:00" becomes "I\t12:00\t\n".
            StringBuilder sb = new StringBuilder();
            foreach (GlacialComponents.Controls.GLItem item in list.SelectedItems) {
                foreach (GlacialComponents.Controls.GLSubItem subItem in item.SubItems) {
                    sb.Append(subItem.Text).Append('\t');
                }
                sb.Append('\n');
            }
            Clipboard.SetDataObject(sb.ToString());
        }
        
        private void menuItemCallsCopyCell_Click(object sender, System.EventArgs e) {
            // The indices may come from another list or from before a rebuild, so they are checked
            // against this list's size before use.
            if (mItemClicked != -1 && mItemClicked < lvCalls.Items.Count && 
                mColumnClicked != -1 && mColumnClicked < lvCalls.Columns.Count) {
                Clipboard.SetDataObject(
                    lvCalls.Items[mItemClicked].SubItems[mColumnClicked].Text);
            }
        }
        
        private void menuItemCallsCopyRow_Click(object sender, System.EventArgs e) {
            copyListRows(lvCalls);
        }

        private void lvCalls_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            // Character 3 is what a key press delivers for Ctrl+C, so the shortcut copies the
            // selected rows.
            if (e.KeyChar == 0x03) {
                copyListRows(lvCalls);
            }
        }

        /// <summary>
        /// Adds the "er" ending to the row-copy label when more than one row is selected and
        /// removes it otherwise. The EndsWith checks stop the ending from being added twice or
        /// removed from the plain label.
        /// </summary>
        private void contextMenuCalls_Popup(object sender, System.EventArgs e) {
            if (lvCalls.SelectedItems.Count > 1) {
                if  (menuItemCallsCopyRow.Text.EndsWith("er") == false) {
                    menuItemCallsCopyRow.Text += "er";
                }
            } else {
                if  (menuItemCallsCopyRow.Text.EndsWith("er")) {
                    menuItemCallsCopyRow.Text = 
                        menuItemCallsCopyRow.Text.Substring(0, 
                        menuItemCallsCopyRow.Text.Length - 2);
                }
            }
        }

        private void menuItemPricesCopyCell_Click(object sender, System.EventArgs e) {
            if (mItemClicked != -1 && mItemClicked < lvPrices.Items.Count && 
                mColumnClicked != -1 && mColumnClicked < lvPrices.Columns.Count) {
                Clipboard.SetDataObject(
                    lvPrices.Items[mItemClicked].SubItems[mColumnClicked].Text);
            }
        }

        /// <summary>
        /// Same label toggling as for the call list, applied to the price list's row-copy item.
        /// </summary>
        private void contextMenuPrices_Popup(object sender, System.EventArgs e) {
            if (lvPrices.SelectedItems.Count > 1) {
                if  (menuItemPricesCopyRow.Text.EndsWith("er") == false) {
                    menuItemPricesCopyRow.Text += "er";
                }
            } else {
                if  (menuItemPricesCopyRow.Text.EndsWith("er")) {
                    menuItemPricesCopyRow.Text = 
                        menuItemPricesCopyRow.Text.Substring(0, 
                        menuItemPricesCopyRow.Text.Length - 2);
                }
            }
        }

        private void menuItemPricesCopyRow_Click(object sender, System.EventArgs e) {
            copyListRows(lvPrices);
        }

        private void lvPrices_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            if (e.KeyChar == 0x03) {
                copyListRows(lvPrices);
            }
        }

        private void menuItemPhoneBookCopyCell_Click(object sender, System.EventArgs e) {
            if (mItemClicked != -1 && mItemClicked < lvPhoneBook.Items.Count && 
                mColumnClicked != -1 && mColumnClicked < lvPhoneBook.Columns.Count) {
                Clipboard.SetDataObject(
                    lvPhoneBook.Items[mItemClicked].SubItems[mColumnClicked].Text);
            }
        }

        private void menuItemPhoneBookCopyRow_Click(object sender, System.EventArgs e) {
            copyListRows(lvPhoneBook);
        }

        /// <summary>
        /// Same label toggling as for the call list, applied to the phone book's row-copy item.
        /// </summary>
        private void contextMenuPhoneBook_Popup(object sender, System.EventArgs e) {
            if (lvPhoneBook.SelectedItems.Count > 1) {
                if  (menuItemPhoneBookCopyRow.Text.EndsWith("er") == false) {
                    menuItemPhoneBookCopyRow.Text += "er";
                }
            } else {
                if  (menuItemPhoneBookCopyRow.Text.EndsWith("er")) {
                    menuItemPhoneBookCopyRow.Text = 
                        menuItemPhoneBookCopyRow.Text.Substring(0, 
                        menuItemPhoneBookCopyRow.Text.Length - 2);
                }
            }
        }

        private void lvPhoneBook_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            if (e.KeyChar == 0x03) {
                copyListRows(lvPhoneBook);
            }
        }

        private void menuItemPhoneBookEdit_Click(object sender, System.EventArgs e) {
            // Reuses the double-click editor. That handler does not read its arguments, so passing
            // nulls is enough.
            lvPhoneBook_DoubleClick(null, null);
        }
    }
}
