// Replacement for the DSkin UI library (list box and its row template), written from the
// skin's calls. Rows are DirectUI controls stacked on a content panel that scrolls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public enum SelectionModes
    {
        One,
        MultiSimple
    }

    public class DSkinListItemTemplate : DuiBaseControl
    {
        public object RowData { get; internal set; }
        public DSkinListBox DSkinListBox { get; internal set; }
        public bool SudokuDrawBackImage { get; set; }
        public Padding SudokuPartitionWidth { get; set; }

        public object Eval(string name)
        {
            return RowData.GetType().GetProperty(name).GetValue(RowData, null);
        }

        internal void Load()
        {
            OnLoad(EventArgs.Empty);
        }

        protected virtual void OnLoad(EventArgs e)
        {
        }

        /// <summary>
        /// Runs before the row paints.
        /// </summary>
        protected virtual void OnStartPaint(EventArgs e)
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            OnStartPaint(e);
            base.OnPaintBackground(e);
        }

        internal override void Raise(int kind, MouseEventArgs e)
        {
            if (kind == 3 && e.Button == MouseButtons.Left && DSkinListBox != null)
            {
                DSkinListBox.Toggle(this);
            }
            base.Raise(kind, e);
        }
    }

    public class DuiItemCollection : IEnumerable<DuiBaseControl>
    {
        private readonly List<DuiBaseControl> list = new List<DuiBaseControl>();
        private readonly DSkinListBox owner;

        internal DuiItemCollection(DSkinListBox owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public DuiBaseControl this[int index]
        {
            get { return list[index]; }
        }

        public int IndexOf(DuiBaseControl item)
        {
            return list.IndexOf(item);
        }

        public void Insert(int index, DuiBaseControl item)
        {
            list.Insert(index, item);
            owner.Attach(item);
        }

        public void AddRange(DuiBaseControl[] items)
        {
            foreach (var item in items)
            {
                Insert(list.Count, item);
            }
        }

        public bool Remove(DuiBaseControl item)
        {
            if (!list.Remove(item))
            {
                return false;
            }
            owner.Detach(item);
            return true;
        }

        public IEnumerator<DuiBaseControl> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The list's scroll bar: its thumb is painted in ScrollBarNormalColor, and a click or drag
    /// on it scrolls the list.
    /// </summary>
    public class DSkinScrollBar : Control
    {
        private Color normalColor = Color.FromArgb(150, 150, 150);
        internal DSkinListBox Owner;

        public DSkinScrollBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool ShowArrow { get; set; }
        public bool Fillet { get; set; }

        public Color ScrollBarNormalColor
        {
            get { return normalColor; }
            set
            {
                normalColor = value;
                Invalidate();
            }
        }

        private int ThumbHeight
        {
            get { return Owner.ContentLength <= Owner.Height ? 0 : Math.Max(10, Height * Owner.Height / Owner.ContentLength); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Owner != null && ThumbHeight > 0)
            {
                using (var brush = new SolidBrush(normalColor))
                {
                    e.Graphics.FillRectangle(brush, 2, (int)((Height - ThumbHeight) * Owner.Value), Width - 4, ThumbHeight);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            OnMouseMove(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && ThumbHeight > 0)
            {
                Owner.Value = (double)(e.Y - ThumbHeight / 2) / (Height - ThumbHeight);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Owner.ItemMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Owner.ItemMouseLeave(e);
        }
    }

    /// <summary>
    /// Makes one Template row per element of DataSource. Value (0 to 1) scrolls; a click toggles
    /// a row's selection; a right click opens the ContextMenuStrip.
    /// </summary>
    public class DSkinListBox : DSkinBaseControl, ISupportInitialize
    {
        private readonly DuiBaseControl content = new DuiBaseControl();
        private readonly List<DuiBaseControl> selected = new List<DuiBaseControl>();
        private object dataSource;
        private double value;
        private bool entered;
        private bool laying;

        public DSkinListBox()
        {
            InnerScrollBar = new DSkinScrollBar { Owner = this, Dock = DockStyle.Right, BackColor = Color.Transparent };
            Items = new DuiItemCollection(this);
            Controls.Add(content);
            Controls.Add(InnerScrollBar);
            content.Layout += (s, e) => LayoutItems();
        }

        public event EventHandler<DuiControlEventArgs> ItemAdded;
        public event EventHandler<DuiControlEventArgs> ItemRemoved;

        public Type Template { get; set; }
        public SelectionModes SelectionMode { get; set; }
        public bool SmoothScroll { get; set; }
        public DSkinScrollBar InnerScrollBar { get; private set; }
        public DuiItemCollection Items { get; private set; }
        public int ContentLength { get; private set; }

        public int ScrollBarWidth
        {
            get { return InnerScrollBar.Width; }
            set { InnerScrollBar.Width = value; }
        }

        /// <summary>
        /// The content's offset: 0 or less.
        /// </summary>
        public int ListTop
        {
            get { return content.Top; }
        }

        public double Value
        {
            get { return value; }
            set
            {
                this.value = Math.Max(0, Math.Min(1, value));
                LayoutItems();
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataBind();
            }
        }

        public DuiBaseControl[] SelectedItems
        {
            get { return selected.Where(a => Items.IndexOf(a) >= 0).ToArray(); }
        }

        public DuiBaseControl SelectedItem
        {
            get { return SelectedItems.FirstOrDefault(); }
        }

        /// <summary>
        /// Rebuilds the rows from the same source.
        /// </summary>
        public void DataBind()
        {
            foreach (var item in Items.ToArray())
            {
                Items.Remove(item);
                item.Dispose();
            }
            selected.Clear();
            var rows = new List<DuiBaseControl>();
            foreach (object row in (IEnumerable)dataSource)
            {
                var template = (DSkinListItemTemplate)Activator.CreateInstance(Template);
                template.RowData = row;
                template.Load();
                rows.Add(template);
            }
            Items.AddRange(rows.ToArray());
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void Attach(DuiBaseControl item)
        {
            if (item is DSkinListItemTemplate)
            {
                ((DSkinListItemTemplate)item).DSkinListBox = this;
            }
            content.Controls.Add(item);
            if (ItemAdded != null)
            {
                ItemAdded(this, new DuiControlEventArgs(item));
            }
            LayoutItems();
        }

        internal void Detach(DuiBaseControl item)
        {
            content.Controls.Remove(item);
            if (ItemRemoved != null)
            {
                ItemRemoved(this, new DuiControlEventArgs(item));
            }
            LayoutItems();
        }

        internal void Toggle(DuiBaseControl item)
        {
            if (SelectionMode == SelectionModes.One)
            {
                foreach (var other in selected.Where(a => a != item).ToArray())
                {
                    other.IsSelected = false;
                    selected.Remove(other);
                }
            }
            item.IsSelected = !item.IsSelected;
            selected.Remove(item);
            if (item.IsSelected)
            {
                selected.Add(item);
            }
        }

        /// <summary>
        /// Stacks the visible rows; hidden rows take no space.
        /// </summary>
        private void LayoutItems()
        {
            if (laying)
            {
                return;
            }
            laying = true;
            int y = 0;
            foreach (var item in Items.Where(a => a.Visible))
            {
                item.Location = new Point(0, y);
                y += item.Height;
            }
            ContentLength = y;
            int over = Math.Max(0, y - Height);
            content.SetBounds(0, -(int)(value * over), Width - InnerScrollBar.Width, Math.Max(y, Height));
            InnerScrollBar.Invalidate();
            laying = false;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutItems();
        }

        internal void RaiseFromItem(int kind, MouseEventArgs e)
        {
            switch (kind)
            {
                case 0: OnMouseDown(e); break;
                case 1: OnMouseUp(e); break;
                case 2: OnMouseMove(e); break;
                case 3: OnMouseClick(e); break;
                case 4: OnMouseDoubleClick(e); break;
                default: OnMouseWheel(e); break;
            }
        }

        internal void ItemMouseEnter(EventArgs e)
        {
            OnMouseEnter(e);
        }

        internal void ItemMouseLeave(EventArgs e)
        {
            OnMouseLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            InnerDuiControl.IsMouseEnter = true;
            if (!entered)
            {
                entered = true;
                base.OnMouseEnter(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (entered && !DuiBaseControl.PointerInside(this))
            {
                entered = false;
                InnerDuiControl.IsMouseEnter = false;
                base.OnMouseLeave(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(this, e.Location);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Value -= e.Delta / 120.0 * 35 / Math.Max(1, ContentLength - Height);
        }
    }
}
