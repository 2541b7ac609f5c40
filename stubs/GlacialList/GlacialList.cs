// Stand-in for the third-party list control GlacialList (GlacialComponents.Controls), which no
// package registry serves. Written from SelraTra's own calls: only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace GlacialComponents.Controls.Common
{
	public enum ItemComparerTypes { Text, DateTime, Float }

	public enum SortTypes { None, MergeSort }
}

namespace GlacialComponents.Controls
{
	using Common;

	public enum GLControlStyles { Normal, XP }

	public class GLClickEventArgs : EventArgs
	{
		public int ColumnIndex;
		public int ItemIndex;
	}

	public class GLSubItem
	{
		public string Text = "";
	}

	/// <summary>
	/// A row: its cells grow on demand, so any cell can be set before the row is added.
	/// </summary>
	public class GLItem
	{
		public Color BackColor = Color.Empty;
		public GLSubItemCollection SubItems = new GLSubItemCollection();
		internal bool mSelected = false;

		public string Text
		{
			get { return SubItems[0].Text; }
			set { SubItems[0].Text = value; }
		}
	}

	public class GLSubItemCollection : IEnumerable
	{
		private ArrayList mSubItems = new ArrayList();

		public GLSubItem this[int index]
		{
			get
			{
				while (mSubItems.Count <= index)
					mSubItems.Add(new GLSubItem());
				return (GLSubItem)mSubItems[index];
			}
		}

		public IEnumerator GetEnumerator() { return mSubItems.GetEnumerator(); }
	}

	public class GLColumn
	{
		public string Name = "";
		public string Text = "";
		public int Width = 100;
		public ItemComparerTypes ItemComparerType = ItemComparerTypes.Text;
		public SortTypes SortType = SortTypes.None;
		public SortDirection SortDirection = SortDirection.Ascending;
		internal GlacialList mList = null;

		/// <summary>
		/// Orders the list's rows by this column's cells, stably, in SortDirection.
		/// </summary>
		public void Sort()
		{
			mList.sort(this);
		}
	}

	public class GLColumnCollection : IEnumerable
	{
		private GlacialList mList;
		internal ArrayList mColumns = new ArrayList();

		internal GLColumnCollection(GlacialList list) { mList = list; }

		public void AddRange(GLColumn[] columns)
		{
			foreach (GLColumn column in columns)
			{
				column.mList = mList;
				mColumns.Add(column);
			}
			mList.Invalidate();
		}

		public int Count { get { return mColumns.Count; } }

		public GLColumn this[int index] { get { return (GLColumn)mColumns[index]; } }

		public IEnumerator GetEnumerator() { return mColumns.GetEnumerator(); }
	}

	public class GLItemCollection
	{
		private GlacialList mList;
		internal ArrayList mItems = new ArrayList();

		internal GLItemCollection(GlacialList list) { mList = list; }

		public void Add(GLItem item)
		{
			mItems.Add(item);
			mList.itemsChanged();
		}

		public void Clear()
		{
			mItems.Clear();
			mList.itemsChanged();
		}

		public int Count { get { return mItems.Count; } }

		public GLItem this[int index] { get { return (GLItem)mItems[index]; } }
	}

	/// <summary>
	/// A painted list with a header row: click selects (Ctrl and Shift add when MultiSelect), a
	/// header click sorts a sortable column, a drag on a header border resizes the column.
	/// </summary>
	public class GlacialList : Control
	{
		public delegate void ClickedEventHandler(object source, GLClickEventArgs e);
		public event ClickedEventHandler ItemClickedEvent;

		public Color AlternateBackground = Color.White;
		public bool AlternatingColors = false;
		public GLControlStyles ControlStyle = GLControlStyles.Normal;
		public Color HotTrackingColor = SystemColors.HotTrack;
		public ImageList ImageList = null;
		public int ItemHeight = 17;
		public bool MultiSelect = false;
		public Color SelectedTextColor = SystemColors.HighlightText;
		public Color SelectionColor = SystemColors.Highlight;
		public Color UnfocusedSelectionColor = SystemColors.Highlight;
		public GLColumnCollection Columns;
		public GLItemCollection Items;

		private VScrollBar mScrollBar = new VScrollBar();
		private GLColumn mSortedColumn = null;
		private GLColumn mResizedColumn = null;
		private int mResizeLeft = 0;
		private int mAnchor = -1;

		public GlacialList()
		{
			Columns = new GLColumnCollection(this);
			Items = new GLItemCollection(this);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.StandardDoubleClick, true);
			mScrollBar.Dock = DockStyle.Right;
			mScrollBar.ValueChanged += delegate { Invalidate(); };
			Controls.Add(mScrollBar);
		}

		/// <summary>
		/// The selected rows in list order.
		/// </summary>
		public ArrayList SelectedItems
		{
			get
			{
				ArrayList selected = new ArrayList();
				foreach (GLItem item in Items.mItems)
					if (item.mSelected)
						selected.Add(item);
				return selected;
			}
		}

		private int visibleRows { get { return Math.Max(1, Height / ItemHeight - 1); } }

		internal void itemsChanged()
		{
			mScrollBar.Maximum = Math.Max(0, Items.Count - 1);
			mScrollBar.LargeChange = visibleRows;
			mScrollBar.Value = Math.Min(mScrollBar.Value, Math.Max(0, Items.Count - visibleRows));
			mAnchor = -1;
			Invalidate();
		}

		internal void sort(GLColumn column)
		{
			int index = Columns.mColumns.IndexOf(column);
			Comparer<GLItem> comparer = Comparer<GLItem>.Create(delegate(GLItem x, GLItem y)
				{ return compare(x.SubItems[index].Text, y.SubItems[index].Text, column.ItemComparerType); });
			IEnumerable<GLItem> items = Items.mItems.Cast<GLItem>();
			items = column.SortDirection == SortDirection.Descending ?
				items.OrderByDescending(item => item, comparer) : items.OrderBy(item => item, comparer);
			Items.mItems = new ArrayList(items.ToArray());
			mSortedColumn = column;
			itemsChanged();
		}

		private static int compare(string x, string y, ItemComparerTypes type)
		{
			if (type == ItemComparerTypes.DateTime)
			{
				DateTime dx, dy;
				if (DateTime.TryParse(x, out dx) && DateTime.TryParse(y, out dy))
					return dx.CompareTo(dy);
			}
			else if (type == ItemComparerTypes.Float)
			{
				float fx, fy;
				if (float.TryParse(x.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out fx) &&
					float.TryParse(y.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out fy))
					return fx.CompareTo(fy);
			}
			return string.Compare(x, y, StringComparison.CurrentCulture);
		}

		private int leftOf(int column)
		{
			int left = 0;
			for (int index = 0; index < column; index++)
				left += Columns[index].Width;
			return left;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			int column = -1, border = -1;
			for (int index = Columns.Count - 1; index >= 0; index--)
			{
				if (e.X < leftOf(index + 1))
					column = index;
				if (Math.Abs(e.X - leftOf(index + 1)) <= 3 && border == -1)
					border = index;
			}
			if (e.Y >= ItemHeight)
			{
				int row = mScrollBar.Value + e.Y / ItemHeight - 1;
				if (row < Items.Count)
				{
					select(row, e.Button == MouseButtons.Right);
					if (ItemClickedEvent != null)
					{
						GLClickEventArgs args = new GLClickEventArgs();
						args.ColumnIndex = column;
						args.ItemIndex = row;
						ItemClickedEvent(this, args);
					}
				}
			}
			else if (border != -1)
			{
				mResizedColumn = Columns[border];
				mResizeLeft = leftOf(border);
			}
			else if (column != -1 && Columns[column].SortType != SortTypes.None)
			{
				if (mSortedColumn == Columns[column])
					Columns[column].SortDirection = Columns[column].SortDirection == SortDirection.Ascending ?
						SortDirection.Descending : SortDirection.Ascending;
				Columns[column].Sort();
			}
			base.OnMouseDown(e);
		}

		private void select(int row, bool keepSelection)
		{
			bool control = MultiSelect && (ModifierKeys & Keys.Control) != 0;
			bool shift = MultiSelect && (ModifierKeys & Keys.Shift) != 0 && mAnchor != -1;
			if (control)
				Items[row].mSelected = !Items[row].mSelected;
			else if (!(keepSelection && Items[row].mSelected))
				for (int index = 0; index < Items.Count; index++)
					Items[index].mSelected = shift ? (index - row) * (index - mAnchor) <= 0 : index == row;
			if (!shift)
				mAnchor = row;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (mResizedColumn != null)
			{
				mResizedColumn.Width = Math.Max(8, e.X - mResizeLeft);
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			mResizedColumn = null;
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			mScrollBar.Value = Math.Max(0, Math.Min(mScrollBar.Value - e.Delta / 40, Math.Max(0, Items.Count - visibleRows)));
			base.OnMouseWheel(e);
		}

		protected override void OnResize(EventArgs e)
		{
			itemsChanged();
			base.OnResize(e);
		}

		protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }

		protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.Clear(BackColor);
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.LineAlignment = StringAlignment.Center;
			int x = 0;
			foreach (GLColumn column in Columns)
			{
				Rectangle cell = new Rectangle(x, 0, column.Width, ItemHeight);
				ControlPaint.DrawButton(graphics, cell, ButtonState.Normal);
				graphics.DrawString(column.Text, Font, SystemBrushes.ControlText, cell, format);
				x += column.Width;
			}
			for (int row = mScrollBar.Value, y = ItemHeight; row < Items.Count && y < Height; row++, y += ItemHeight)
			{
				GLItem item = Items[row];
				Color back = item.BackColor != Color.Empty ? item.BackColor :
					(AlternatingColors && row % 2 == 1 ? AlternateBackground : BackColor);
				if (item.mSelected)
					back = Focused ? SelectionColor : UnfocusedSelectionColor;
				using (Brush brush = new SolidBrush(back))
					graphics.FillRectangle(brush, 0, y, x, ItemHeight);
				using (Brush brush = new SolidBrush(item.mSelected ? SelectedTextColor : ForeColor))
				{
					x = 0;
					for (int index = 0; index < Columns.Count; index++)
					{
						graphics.DrawString(item.SubItems[index].Text, Font, brush, new Rectangle(x + 2, y, Columns[index].Width - 4, ItemHeight), format);
						x += Columns[index].Width;
					}
				}
			}
		}
	}
}
