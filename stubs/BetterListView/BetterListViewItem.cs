// Stand-in for the ComponentOwl BetterListView library: items, sub-items, the item collection
// and the default item comparer. Each item mirrors itself into a WinForms ListViewItem, which
// the underlying ListView paints. Not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public abstract class BetterListViewElementBase
    {
        Font font;
        Color foreColor;

        public Font Font { get { return font; } set { font = value; Restyle(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Restyle(); } }

        internal abstract void Restyle();
    }

    public class BetterListViewItem : BetterListViewElementBase
    {
        internal readonly ListViewItem Lv = new ListViewItem();
        internal BetterListViewItemCollection Owner;    // the owning list's Items, or null
        internal int index = -1;
        internal bool Highlighted;
        Color backColor;

        public BetterListViewItem() : this("") { }

        public BetterListViewItem(string text)
        {
            Lv.Tag = this;
            Lv.Text = text;
            SubItems = new BetterListViewSubItemCollection(this);
        }

        public BetterListViewSubItemCollection SubItems { get; }
        public int Index { get { return index; } }
        public BetterListView ListView { get { return Owner == null ? null : Owner.View; } }
        public Color BackColor { get { return backColor; } set { backColor = value; Restyle(); } }
        public bool UseItemStyleForSubItems { get { return Lv.UseItemStyleForSubItems; } set { Lv.UseItemStyleForSubItems = value; } }

        public void EnsureVisible()
        {
            if (ListView != null)
                Lv.EnsureVisible();
        }

        // Copies the styles into the ListViewItem. Sub-item 0 is the item's own cell.
        internal override void Restyle()
        {
            var first = SubItems.List[0];
            Lv.Font = first.Font ?? Font ?? (ListView == null ? null : ListView.FontItems);
            Lv.ForeColor = first.ForeColor.IsEmpty ? ForeColor : first.ForeColor;
            Lv.BackColor = Highlighted ? Color.Yellow : backColor;
            for (int i = 1; i < SubItems.Count; i++)
            {
                var s = SubItems.List[i];
                s.Lv.Font = s.Font;
                s.Lv.ForeColor = s.ForeColor;
            }
        }

        // A detached deep copy: texts and styles.
        internal BetterListViewItem Clone()
        {
            var c = new BetterListViewItem(SubItems[0].Text);
            for (int i = 1; i < SubItems.Count; i++)
                c.SubItems.Add(SubItems[i].Text);
            for (int i = 0; i < SubItems.Count; i++)
            {
                c.SubItems.List[i].Font = SubItems[i].Font;
                c.SubItems.List[i].ForeColor = SubItems[i].ForeColor;
            }
            c.Font = Font;
            c.ForeColor = ForeColor;
            c.BackColor = backColor;
            c.UseItemStyleForSubItems = UseItemStyleForSubItems;
            return c;
        }

        public class BetterListViewSubItem : BetterListViewElementBase
        {
            readonly BetterListViewItem item;
            internal readonly ListViewItem.ListViewSubItem Lv;

            internal BetterListViewSubItem(BetterListViewItem item, ListViewItem.ListViewSubItem lv)
            {
                this.item = item;
                Lv = lv;
            }

            public string Text { get { return Lv.Text; } set { Lv.Text = value; } }

            internal override void Restyle() { item.Restyle(); }
        }

        public class BetterListViewSubItemCollection
        {
            readonly BetterListViewItem item;
            internal readonly List<BetterListViewSubItem> List = new List<BetterListViewSubItem>();

            internal BetterListViewSubItemCollection(BetterListViewItem item)
            {
                this.item = item;
                List.Add(new BetterListViewSubItem(item, item.Lv.SubItems[0]));
            }

            internal int Count { get { return List.Count; } }
            public BetterListViewSubItem this[int index] { get { return List[index]; } }

            public BetterListViewSubItem Add(string text)
            {
                var s = new BetterListViewSubItem(item, item.Lv.SubItems.Add(text));
                List.Add(s);
                return s;
            }
        }
    }

    // A list's own Items (View set), or a standalone container that leaves its items' owners alone.
    public class BetterListViewItemCollection : IEnumerable<BetterListViewItem>
    {
        internal readonly List<BetterListViewItem> List = new List<BetterListViewItem>();
        internal readonly BetterListView View;

        public BetterListViewItemCollection() { }

        public BetterListViewItemCollection(IEnumerable<BetterListViewItem> items) { List.AddRange(items); }

        internal BetterListViewItemCollection(BetterListView view) { View = view; }

        public int Count { get { return List.Count; } }
        public BetterListViewItem this[int index] { get { return List[index]; } }

        public void Add(BetterListViewItem item) { InsertRange(Count, new[] { item }); }
        public void AddRange(IEnumerable<BetterListViewItem> items) { InsertRange(Count, items); }
        public void Insert(int index, BetterListViewItem item) { InsertRange(index, new[] { item }); }

        public void InsertRange(int index, IEnumerable<BetterListViewItem> items)
        {
            var add = items.ToList();
            if (View == null)
            {
                List.InsertRange(index, add);
                return;
            }
            // An item moves here from wherever it is now.
            View.BeginUpdate();
            foreach (var item in add)
            {
                if (item.Owner == this && item.index < index)
                    index--;
                if (item.Owner != null)
                    item.Owner.Remove(item);
            }
            List.InsertRange(index, add);
            foreach (var item in add)
                item.Owner = this;
            Reindex(index);
            View.LvInsert(index, add);
            View.EndUpdate();
        }

        public void Remove(BetterListViewItem item)
        {
            if (View == null)
            {
                List.Remove(item);
                return;
            }
            if (item.Owner != this)
                return;
            int i = item.index;
            List.RemoveAt(i);
            View.LvRemove(item);
            item.Owner = null;
            item.index = -1;
            Reindex(i);
        }

        public void RemoveRange(IEnumerable<BetterListViewItem> items)
        {
            View?.BeginUpdate();
            foreach (var item in items.ToList())
                Remove(item);
            View?.EndUpdate();
        }

        public void Clear()
        {
            if (View != null)
            {
                foreach (var item in List)
                {
                    item.Owner = null;
                    item.index = -1;
                }
                View.LvClear();
            }
            List.Clear();
        }

        // A standalone collection of detached deep copies.
        public object Clone() { return new BetterListViewItemCollection(CloneToArray()); }

        public BetterListViewItem[] CloneToArray() { return List.Select(i => i.Clone()).ToArray(); }

        public IEnumerator<BetterListViewItem> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal void Reindex(int from)
        {
            for (int i = from; i < List.Count; i++)
                List[i].index = i;
        }
    }

    // Compares the text of the sorted column in its order; ties keep the current order.
    public class BetterListViewItemComparer
    {
        public virtual int Compare(BetterListViewItem itemA, BetterListViewItem itemB)
        {
            if (itemA == null || itemB == null)
                return itemA == itemB ? 0 : itemA == null ? -1 : 1;
            var view = itemA.ListView ?? itemB.ListView;
            if (view != null)
            {
                for (int c = 0; c < view.Columns.Count; c++)
                {
                    var order = view.Columns[c].SortOrder;
                    if (order == BetterListViewSortOrder.None)
                        continue;
                    int r = string.Compare(Text(itemA, c), Text(itemB, c), StringComparison.CurrentCultureIgnoreCase);
                    if (r != 0)
                        return order == BetterListViewSortOrder.Descending ? -r : r;
                    break;
                }
            }
            return itemA.Index.CompareTo(itemB.Index);
        }

        static string Text(BetterListViewItem item, int column)
        {
            return column < item.SubItems.Count ? item.SubItems[column].Text : "";
        }
    }
}
