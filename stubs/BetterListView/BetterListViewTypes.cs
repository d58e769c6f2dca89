// Stand-in for the ComponentOwl BetterListView library: enums, search settings, column header,
// drag data, event arguments and delegates used by REAL Shuffle Player. Not the real library.
using System;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public enum BetterListViewSortOrder { None, Ascending, Descending }

    public enum BetterListViewSearchMode { Substring, Prefix, Exact }

    [Flags]
    public enum BetterListViewSearchOptions { None = 0, IgnoreCase = 1, UpdateSearchHighlight = 2 }

    [Flags]
    public enum BetterListViewHitTestLocations { None = 0, ColumnHeader = 1, ItemDisplay = 2 }

    // How a drop coming from another control is shown: insertion mark between items, or onto an item.
    public enum BetterListViewDragDropDisplay { Mark, Inside }

    public enum BetterListViewDropPart { HalfTop, HalfBottom }

    public class BetterListViewSearchSettings
    {
        internal readonly BetterListViewSearchMode Mode;
        internal readonly BetterListViewSearchOptions Options;
        internal readonly int[] SubItemIndices;

        public BetterListViewSearchSettings(BetterListViewSearchMode mode, BetterListViewSearchOptions options, int[] subItemIndices)
        {
            Mode = mode;
            Options = options;
            SubItemIndices = subItemIndices;
        }

        // True when any of the chosen sub-items matches the text.
        internal bool Matches(BetterListViewItem item, string text)
        {
            var cmp = (Options & BetterListViewSearchOptions.IgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (int i in SubItemIndices)
            {
                if (i < 0 || i >= item.SubItems.Count)
                    continue;
                string s = item.SubItems[i].Text ?? "";
                if (Mode == BetterListViewSearchMode.Exact ? string.Equals(s, text, cmp)
                    : Mode == BetterListViewSearchMode.Prefix ? s.StartsWith(text, cmp)
                    : s.IndexOf(text, cmp) >= 0)
                    return true;
            }
            return false;
        }
    }

    // A column of the list; Width 0 hides it. The list sets SortOrder on a header click.
    public class BetterListViewColumnHeader : ColumnHeader
    {
        public BetterListViewSortOrder SortOrder { get; internal set; }
    }

    // Put into the DataObject (under its type) when items are dragged out of a list.
    public class BetterListViewItemDragData
    {
        internal readonly BetterListView Source;

        internal BetterListViewItemDragData(BetterListView source, BetterListViewItemCollection items)
        {
            Source = source;
            Items = items;
        }

        public string DragSourceName { get { return Source.Name; } }
        public string DragSourceID { get { return Source.DragSourceID; } }
        public BetterListViewItemCollection Items { get; }
    }

    public class BetterListViewColumnClickEventArgs : EventArgs
    {
        internal BetterListViewColumnClickEventArgs(BetterListViewColumnHeader column) { ColumnHeader = column; }
        public BetterListViewColumnHeader ColumnHeader { get; }
    }

    public class BetterListViewColumnWidthChangedEventArgs : EventArgs
    {
        internal BetterListViewColumnWidthChangedEventArgs() { }
    }

    public class BetterListViewDragDropEffectSettingEventArgs : EventArgs
    {
        internal BetterListViewDragDropEffectSettingEventArgs(bool isItemReorder, DragDropEffects effect)
        {
            IsItemReorder = isItemReorder;
            Effect = effect;
        }

        public bool IsItemReorder { get; }
        public DragDropEffects Effect { get; set; }
    }

    public class BetterListViewItemDropEventArgs : DragEventArgs
    {
        internal BetterListViewItemDropEventArgs(DragEventArgs e, BetterListViewItem item, BetterListViewDropPart part)
            : base(e.Data, e.KeyState, e.X, e.Y, e.AllowedEffect, e.Effect)
        {
            Item = item;
            ItemDropPart = part;
        }

        // The item under the drop point, or null.
        public BetterListViewItem Item { get; }
        public BetterListViewDropPart ItemDropPart { get; }
    }

    public delegate void BetterListViewColumnClickEventHandler(object sender, BetterListViewColumnClickEventArgs eventArgs);
    public delegate void BetterListViewColumnWidthChangedEventHandler(object sender, BetterListViewColumnWidthChangedEventArgs eventArgs);
    public delegate void BetterListViewDragDropEffectSettingEventHandler(object sender, BetterListViewDragDropEffectSettingEventArgs eventArgs);
    public delegate void BetterListViewItemDropEventHandler(object sender, BetterListViewItemDropEventArgs eventArgs);
}
