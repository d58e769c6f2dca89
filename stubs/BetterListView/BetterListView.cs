// Stand-in for the ComponentOwl BetterListView list control, built on the WinForms ListView
// (Details view, full-row selection) with only what REAL Shuffle Player uses. Not the real library.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public class BetterListView : ListView
    {
        readonly MouseFilter filter;
        Font fontItems;
        int updates;

        public BetterListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            Items = new BetterListViewItemCollection(this);
            Columns = new BetterListViewColumnHeaderCollection(this);
            filter = new MouseFilter(this);
        }

        public new event BetterListViewColumnClickEventHandler ColumnClick;
        public new event BetterListViewColumnWidthChangedEventHandler ColumnWidthChanged;
        public event BetterListViewDragDropEffectSettingEventHandler DragDropEffectSetting;
        public event BetterListViewItemDropEventHandler ItemDrop;

        public new BetterListViewItemCollection Items { get; }
        public new BetterListViewColumnHeaderCollection Columns { get; }
        public new BetterListViewInsertionMark InsertionMark { get; } = new BetterListViewInsertionMark();
        public BetterListViewItemComparer ItemComparer { get; set; } = new BetterListViewItemComparer();
        public bool AllowDrag { get; set; }
        public BetterListViewDragDropDisplay ItemDropDisplayExternal { get; set; }
        public string DragSourceID { get; } = Guid.NewGuid().ToString();

        // A snapshot of the selected items in display order.
        public new BetterListViewItemCollection SelectedItems
        {
            get
            {
                return new BetterListViewItemCollection(base.SelectedItems.Cast<ListViewItem>()
                    .Select(l => (BetterListViewItem)l.Tag).OrderBy(i => i.Index));
            }
        }

        public Font FontItems
        {
            get { return fontItems; }
            set
            {
                fontItems = value;
                BeginUpdate();
                foreach (var item in Items)
                    item.Restyle();
                EndUpdate();
            }
        }

        // Counted, so that nested updates (the collection's own and the caller's) paint once.
        public new void BeginUpdate()
        {
            if (updates++ == 0)
                base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            if (--updates == 0)
                base.EndUpdate();
        }

        public BetterListViewItemCollection FindItemsWithText(string text, BetterListViewSearchSettings settings)
        {
            var found = new BetterListViewItemCollection(Items.Where(i => settings.Matches(i, text)));
            if ((settings.Options & BetterListViewSearchOptions.UpdateSearchHighlight) != 0)
                Highlight(found);
            return found;
        }

        public BetterListViewItem FindItemWithText(string text, BetterListViewSearchSettings settings)
        {
            var found = Items.FirstOrDefault(i => settings.Matches(i, text));
            if ((settings.Options & BetterListViewSearchOptions.UpdateSearchHighlight) != 0)
                Highlight(found == null ? new BetterListViewItem[0] : new[] { found });
            return found;
        }

        public void RemoveSearchHighlight() { Highlight(new BetterListViewItem[0]); }

        void Highlight(System.Collections.Generic.IEnumerable<BetterListViewItem> items)
        {
            BeginUpdate();
            foreach (var i in Items.Where(i => i.Highlighted).ToList())
            {
                i.Highlighted = false;
                i.Restyle();
            }
            foreach (var i in items)
            {
                i.Highlighted = true;
                i.Restyle();
            }
            EndUpdate();
        }

        // The header is Font.Height + 5 pixels high in Mono's ListView.
        int HeaderHeight { get { return HeaderStyle == ColumnHeaderStyle.None ? 0 : Font.Height + 5; } }

        public new BetterListViewHitTestInfo HitTest(Point point)
        {
            if (point.Y >= 0 && point.Y < HeaderHeight)
            {
                int x = 0;
                foreach (var c in base.Columns.Cast<BetterListViewColumnHeader>().OrderBy(c => c.DisplayIndex))
                {
                    if (point.X >= x && point.X < x + c.Width)
                        return new BetterListViewHitTestInfo(c, null, BetterListViewHitTestLocations.ColumnHeader);
                    x += c.Width;
                }
                return new BetterListViewHitTestInfo(null, null, BetterListViewHitTestLocations.None);
            }
            var lv = base.HitTest(point).Item;
            return lv == null ? new BetterListViewHitTestInfo(null, null, BetterListViewHitTestLocations.None)
                : new BetterListViewHitTestInfo(null, (BetterListViewItem)lv.Tag, BetterListViewHitTestLocations.ItemDisplay);
        }

        public BetterListViewHitTestInfo HitTest() { return HitTest(PointToClient(Cursor.Position)); }

        // Header click: ColumnClick first (it may set ItemComparer), then toggle the order and sort.
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            if (filter.RightHeaderClick)
            {
                filter.RightHeaderClick = false;
                return;
            }
            var column = Columns[e.Column];
            ColumnClick?.Invoke(this, new BetterListViewColumnClickEventArgs(column));
            var order = column.SortOrder == BetterListViewSortOrder.Ascending ? BetterListViewSortOrder.Descending : BetterListViewSortOrder.Ascending;
            foreach (BetterListViewColumnHeader c in base.Columns)
                c.SortOrder = BetterListViewSortOrder.None;
            column.SortOrder = order;
            SortItems();
        }

        void SortItems()
        {
            var sorted = Items.List.ToArray();
            var comparer = ItemComparer ?? new BetterListViewItemComparer();
            Array.Sort(sorted, comparer.Compare);
            var selected = SelectedItems.ToList();
            Items.List.Clear();
            Items.List.AddRange(sorted);
            Items.Reindex(0);
            BeginUpdate();
            base.Items.Clear();
            base.Items.AddRange(sorted.Select(i => i.Lv).ToArray());
            foreach (var i in selected)
                i.Lv.Selected = true;
            EndUpdate();
        }

        // Mono's ListView activates on every double-click; only a double-clicked (selected) item is.
        protected override void OnItemActivate(EventArgs e)
        {
            if (base.SelectedItems.Count > 0)
                base.OnItemActivate(e);
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            ColumnWidthChanged?.Invoke(this, new BetterListViewColumnWidthChangedEventArgs());
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Application.AddMessageFilter(filter);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.RemoveMessageFilter(filter);
            base.OnHandleDestroyed(e);
        }

        // Mirroring of Items into the base ListView.
        internal void LvInsert(int index, System.Collections.Generic.List<BetterListViewItem> items)
        {
            if (index == base.Items.Count)
                base.Items.AddRange(items.Select(i => i.Lv).ToArray());
            else
                for (int k = 0; k < items.Count; k++)
                    base.Items.Insert(index + k, items[k].Lv);
            foreach (var i in items)
                i.Restyle();
        }

        internal void LvRemove(BetterListViewItem item) { base.Items.Remove(item.Lv); }
        internal void LvClear() { base.Items.Clear(); }

        // Drag source: a DataObject with the selected items under BetterListViewItemDragData.
        internal DataObject CreateItemDragData()
        {
            var data = new DataObject();
            data.SetData(typeof(BetterListViewItemDragData), new BetterListViewItemDragData(this, SelectedItems));
            return data;
        }

        internal void StartItemDrag()
        {
            if (base.SelectedItems.Count > 0)
                DoDragDrop(CreateItemDragData(), DragDropEffects.Move | DragDropEffects.Copy);
        }

        // Drop target: item drags get DragDropEffectSetting and the insertion mark, and end in
        // ItemDrop instead of DragDrop. Other data (files) goes through the Control events.
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            ItemDragOver(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            ItemDragOver(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            InsertionMark.Index = -1;
            base.OnDragLeave(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            var data = ItemDragOver(e);
            if (data == null)
            {
                base.OnDragDrop(e);
                return;
            }
            var p = PointToClient(new Point(e.X, e.Y));
            var item = HitTest(p).ItemDisplay;
            var part = item != null && p.Y < item.Lv.Bounds.Top + item.Lv.Bounds.Height / 2 ? BetterListViewDropPart.HalfTop : BetterListViewDropPart.HalfBottom;
            ItemDrop?.Invoke(this, new BetterListViewItemDropEventArgs(e, item, part));
            InsertionMark.Index = -1;
        }

        BetterListViewItemDragData ItemDragOver(DragEventArgs e)
        {
            var data = e.Data.GetData(typeof(BetterListViewItemDragData)) as BetterListViewItemDragData;
            if (data == null)
                return null;
            bool reorder = data.Source == this;
            var args = new BetterListViewDragDropEffectSettingEventArgs(reorder, DragDropEffects.Move & e.AllowedEffect);
            DragDropEffectSetting?.Invoke(this, args);
            e.Effect = args.Effect;
            bool mark = reorder || ItemDropDisplayExternal != BetterListViewDragDropDisplay.Inside;
            InsertionMark.Index = mark ? InsertIndex(PointToClient(new Point(e.X, e.Y))) : -1;
            return data;
        }

        // Insertion index for a point: before or after the item under it, else at the end.
        int InsertIndex(Point p)
        {
            var item = HitTest(p).ItemDisplay;
            if (item == null)
                return p.Y < HeaderHeight ? 0 : Items.Count;
            var b = item.Lv.Bounds;
            return p.Y < b.Top + b.Height / 2 ? item.Index : item.Index + 1;
        }

        public class BetterListViewColumnHeaderCollection
        {
            readonly BetterListView view;
            internal BetterListViewColumnHeaderCollection(BetterListView view) { this.view = view; }

            internal int Count { get { return ((ListView)view).Columns.Count; } }
            public BetterListViewColumnHeader this[int index] { get { return (BetterListViewColumnHeader)((ListView)view).Columns[index]; } }
            public void AddRange(BetterListViewColumnHeader[] columns) { ((ListView)view).Columns.AddRange(columns); }
        }

        public class BetterListViewInsertionMark
        {
            // Insertion index (0..Count) while items are dragged over the list, else -1.
            public int Index { get; internal set; } = -1;
        }

        public class BetterListViewHitTestInfo
        {
            internal BetterListViewHitTestInfo(BetterListViewColumnHeader column, BetterListViewItem item, BetterListViewHitTestLocations locations)
            {
                ColumnHeader = column;
                ItemDisplay = item;
                Locations = locations;
            }

            public BetterListViewColumnHeader ColumnHeader { get; }
            public BetterListViewItem ItemDisplay { get; }
            public BetterListViewHitTestLocations Locations { get; }
        }

        // Mono's ListView paints its header and items in child controls. This filter watches their
        // mouse messages: a right-click on the header is passed on as MouseUp (and starts no sort),
        // and a press-and-move on an item starts an item drag instead of Mono's box selection.
        sealed class MouseFilter : IMessageFilter
        {
            const int WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202, WM_RBUTTONDOWN = 0x204, WM_RBUTTONUP = 0x205;
            static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            readonly BetterListView view;
            BetterListViewItemCollection dragSelection;
            Point dragStart;
            bool dragArmed;
            internal bool RightHeaderClick;

            internal MouseFilter(BetterListView view) { this.view = view; }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg < WM_MOUSEMOVE || m.Msg > WM_RBUTTONUP)
                    return false;
                var c = Control.FromHandle(m.HWnd);
                if (c == null || c.Parent != view)
                    return false;
                int lp = (int)m.LParam.ToInt64();
                var p = new Point(c.Left + (short)(lp & 0xffff), c.Top + (short)(lp >> 16));
                if (c.GetType().Name == "HeaderControl")
                {
                    if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN)
                        RightHeaderClick = m.Msg == WM_RBUTTONDOWN;
                    else if (m.Msg == WM_RBUTTONUP)
                        view.OnMouseUp(new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
                    return false;
                }
                if (m.Msg == WM_LBUTTONDOWN)
                {
                    var item = view.AllowDrag ? view.HitTest(p).ItemDisplay : null;
                    dragArmed = item != null;
                    dragStart = p;
                    dragSelection = item != null && item.Lv.Selected ? view.SelectedItems : null;
                }
                else if (m.Msg == WM_LBUTTONUP)
                    dragArmed = false;
                else if (m.Msg == WM_MOUSEMOVE && dragArmed && ((int)m.WParam.ToInt64() & 1) != 0)
                {
                    var size = SystemInformation.DragSize;
                    if (Math.Abs(p.X - dragStart.X) > size.Width / 2 || Math.Abs(p.Y - dragStart.Y) > size.Height / 2)
                    {
                        dragArmed = false;
                        if (dragSelection != null)
                        {
                            view.SelectedIndices.Clear();
                            foreach (var i in dragSelection)
                                i.Lv.Selected = true;
                        }
                        view.StartItemDrag();
                        // The drag swallowed the button release: hand one to the child.
                        var up = Message.Create(m.HWnd, WM_LBUTTONUP, IntPtr.Zero, m.LParam);
                        wndProc.Invoke(c, new object[] { up });
                    }
                    return true;    // no box selection while an item is pressed
                }
                return false;
            }
        }
    }
}
