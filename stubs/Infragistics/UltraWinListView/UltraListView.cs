// Stand-in for Infragistics (Infragistics.Win.UltraWinListView) over a ListView: items, sub-items, groups and
// check marks live in WinForms list items, so what the user checks or selects is what the collections report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle { Details, List, Icons, Tiles, Thumbnails }
    public enum CheckBoxStyle { None, CheckBox }
    public enum SelectionType { Default, None, Single }
    public enum AutoFitColumns { None, ResizeAllColumns, ResizeAllColumnsAndHeaders }

    public class ItemActivatedEventArgs : EventArgs
    {
        public ItemActivatedEventArgs(UltraListViewItem item) { Item = item; }
        public UltraListViewItem Item { get; }
    }

    public delegate void ItemActivatedEventHandler(object sender, ItemActivatedEventArgs e);

    public class UltraListView : ListView, ISupportInitialize
    {
        private UltraListViewStyle view;

        public UltraListView()
        {
            Items = new UltraListViewItemsCollection(this);
            SubItemColumns = new UltraListViewSubItemColumnsCollection(this);
            Groups = new UltraListViewGroupsCollection(this);
            ItemSettings = new UltraListViewItemSettings(this);
            ViewSettingsDetails = new ViewSettings(this);
            ViewSettingsList = new ViewSettings(this);
            ViewSettingsIcons = new ViewSettings(this);
            ViewSettingsThumbnails = new ViewSettings(this);
            ViewSettingsTiles = new ViewSettings(this);
            Columns.Add(MainColumn.Header);
            View = UltraListViewStyle.Details;
        }

        public new UltraListViewItemsCollection Items { get; }
        public UltraListViewSubItemColumnsCollection SubItemColumns { get; }
        public UltraListViewSubItemColumn MainColumn { get; } = new UltraListViewSubItemColumn(null);
        public new UltraListViewGroupsCollection Groups { get; }
        public UltraListViewItemSettings ItemSettings { get; }
        public ViewSettings ViewSettingsDetails { get; }
        public ViewSettings ViewSettingsList { get; }
        public ViewSettings ViewSettingsIcons { get; }
        public ViewSettings ViewSettingsThumbnails { get; }
        public ViewSettings ViewSettingsTiles { get; }
        public ScrollBarLook ScrollBarLook { get; } = new ScrollBarLook();
        public new UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean GroupHeadersVisible { get => ShowGroups ? DefaultableBoolean.True : DefaultableBoolean.False; set => ShowGroups = value != DefaultableBoolean.False; }
        /// <summary>
        /// Each read builds a new list from the items selected at that moment, so a list kept from
        /// an earlier read does not follow later selection changes, unlike the live selected-items
        /// collection of Infragistics; CheckedItems below works the same way.
        /// </summary>
        public new List<UltraListViewItem> SelectedItems => Items.Where(i => i.IsSelected).ToList();
        public new List<UltraListViewItem> CheckedItems => Items.Where(i => i.CheckState == CheckState.Checked).ToList();
        public UltraListViewItem ActiveItem => (FocusedItem as ListItem)?.Owner;

        public event ItemActivatedEventHandler ItemActivated;

        public new UltraListViewStyle View
        {
            get => view;
            set { view = value; Apply(); }
        }

        private ViewSettings Current => view == UltraListViewStyle.Details ? ViewSettingsDetails : view == UltraListViewStyle.List ? ViewSettingsList
            : view == UltraListViewStyle.Icons ? ViewSettingsIcons : view == UltraListViewStyle.Tiles ? ViewSettingsTiles : ViewSettingsThumbnails;

        /// <summary>Check boxes and full-row selection follow the settings of the current view. The list view's columns are
        /// ColumnWidth wide (Mono's list takes the width of the main column); without MultiColumn the list is one column
        /// (details without headers).</summary>
        internal void Apply()
        {
            if (ViewSettingsTiles == null) return;
            bool list = view == UltraListViewStyle.List, single = list && !ViewSettingsList.MultiColumn;
            base.View = view == UltraListViewStyle.Details || single ? System.Windows.Forms.View.Details : list ? System.Windows.Forms.View.List
                : view == UltraListViewStyle.Tiles ? System.Windows.Forms.View.Tile : System.Windows.Forms.View.LargeIcon;
            HeaderStyle = single ? ColumnHeaderStyle.None : ColumnHeaderStyle.Clickable;
            if (list && ViewSettingsList.ColumnWidth > 0) MainColumn.Width = ViewSettingsList.ColumnWidth;
            CheckBoxes = view != UltraListViewStyle.Tiles && Current.CheckBoxStyle == CheckBoxStyle.CheckBox;
            FullRowSelect = ViewSettingsDetails.FullRowSelect;
        }

        /// <summary>The image list key of <paramref name="image"/>, added to the small and large image lists on first use.</summary>
        internal string ImageKey(Image image)
        {
            if (SmallImageList == null)
            {
                Size large = ViewSettingsIcons.ImageSize.Width > 0 ? ViewSettingsIcons.ImageSize : new Size(32, 32);
                SmallImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
                LargeImageList = new ImageList { ImageSize = new Size(Math.Min(large.Width, 256), Math.Min(large.Height, 256)), ColorDepth = ColorDepth.Depth32Bit };
            }
            string key = "i" + RuntimeHelpers.GetHashCode(image);
            if (!SmallImageList.Images.ContainsKey(key)) { SmallImageList.Images.Add(key, image); LargeImageList.Images.Add(key, image); }
            return key;
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            if (e.IsSelected && e.Item is ListItem li) ItemActivated?.Invoke(this, new ItemActivatedEventArgs(li.Owner));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ViewSettings
    {
        private readonly UltraListView owner;
        private CheckBoxStyle checkBoxStyle;
        private bool fullRowSelect;
        private int columnWidth;
        private bool multiColumn = true;
        internal ViewSettings(UltraListView owner) { this.owner = owner; }

        public CheckBoxStyle CheckBoxStyle { get => checkBoxStyle; set { checkBoxStyle = value; owner.Apply(); } }
        public bool FullRowSelect { get => fullRowSelect; set { fullRowSelect = value; owner.Apply(); } }
        /// <summary>
        /// AllowColumnSizing, AutoFitColumns, ColumnHeaderImageSize and ColumnHeaderStyle are only
        /// stored here: columns keep the widths they were given and the user can always resize
        /// them, whereas in Infragistics these settings fit column widths and can stop column
        /// sizing.
        /// </summary>
        public bool AllowColumnSizing { get; set; }
        public AutoFitColumns AutoFitColumns { get; set; }
        public Size ColumnHeaderImageSize { get; set; }
        public HeaderStyle ColumnHeaderStyle { get; set; }
        public Size ImageSize { get; set; }
        public int ColumnWidth { get => columnWidth; set { columnWidth = value; owner.Apply(); } }
        public bool MultiColumn { get => multiColumn; set { multiColumn = value; owner.Apply(); } }
    }

    public class UltraListViewItemSettings
    {
        private readonly UltraListView owner;
        private DefaultableBoolean allowEdit;
        private SelectionType selectionType;
        internal UltraListViewItemSettings(UltraListView owner) { this.owner = owner; }

        public DefaultableBoolean AllowEdit { get => allowEdit; set { allowEdit = value; owner.LabelEdit = value == DefaultableBoolean.True; } }
        /// <summary>
        /// SelectionType.None only turns multi-selection on here, so items can still be selected,
        /// unlike Infragistics, where None allows no selection.
        /// </summary>
        public SelectionType SelectionType { get => selectionType; set { selectionType = value; owner.MultiSelect = value != SelectionType.Single; } }
        public bool HideSelection { get => owner.HideSelection; set => owner.HideSelection = value; }
        public Image DefaultImage { get; set; }
        public bool HotTracking { get; set; }
        public bool SubItemsVisibleInToolTipByDefault { get; set; }
    }

    internal class ListItem : ListViewItem
    {
        internal readonly UltraListViewItem Owner;
        internal ListItem(UltraListViewItem owner) { Owner = owner; }
    }

    public class UltraListViewItem : KeyedSubObjectBase
    {
        internal readonly ListItem Item;
        private object value;
        private bool visible = true;
        private UltraListViewGroup group;
        internal UltraListViewItemsCollection Owner;

        public UltraListViewItem() : this(null, null, null) { }
        public UltraListViewItem(object value) : this(value, null, null) { }
        public UltraListViewItem(object value, UltraListViewSubItem[] subItems) : this(value, subItems, null) { }

        /// <summary>An item showing <paramref name="value"/>, with one sub-item per sub-item column in order.</summary>
        public UltraListViewItem(object value, UltraListViewSubItem[] subItems, Appearance appearance)
        {
            Item = new ListItem(this);
            Value = value;
            Appearance = appearance ?? new Appearance();
            foreach (UltraListViewSubItem s in subItems ?? new UltraListViewSubItem[0]) s.Cell = Item.SubItems.Add(Convert.ToString(s.Value));
        }

        public object Value { get => value; set { this.value = value; Item.Text = Convert.ToString(value); } }
        public Appearance Appearance { get; set; }
        public object Tag { get; set; }
        public bool IsSelected => Item.Selected;

        public int Index => Owner?.IndexOf(this) ?? -1;

        /// <summary>A hidden item keeps its place and check state in Items but is not shown.</summary>
        public bool Visible { get => visible; set { visible = value; Owner?.Show(this); } }
        public CheckState CheckState { get => Item.Checked ? CheckState.Checked : CheckState.Unchecked; set => Item.Checked = value == CheckState.Checked; }
        public UltraListViewGroup Group { get => group; set { group = value; Item.Group = value?.Group; } }
    }

    public class UltraListViewSubItem
    {
        private object value;
        internal ListViewItem.ListViewSubItem Cell;
        public object Value { get => value; set { this.value = value; if (Cell != null) Cell.Text = Convert.ToString(value); } }
    }

    public class UltraListViewSubItemColumn : KeyedSubObjectBase
    {
        internal readonly ColumnHeader Header = new ColumnHeader();
        public UltraListViewSubItemColumn(string key) { Key = key; }

        public string Text { get => Header.Text; set => Header.Text = value; }
        public int Width { get => Header.Width; set => Header.Width = value; }
        public int VisiblePositionInDetailsView { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance SubItemAppearance { get; set; }
    }

    public class UltraListViewGroup : KeyedSubObjectBase
    {
        internal readonly ListViewGroup Group = new ListViewGroup();
        public string Text { get => Group.Header; set => Group.Header = value; }
    }

    public class UltraListViewItemsCollection : IEnumerable<UltraListViewItem>
    {
        private readonly List<UltraListViewItem> list = new List<UltraListViewItem>();
        private readonly UltraListView owner;
        internal UltraListViewItemsCollection(UltraListView owner) { this.owner = owner; }

        private ListView.ListViewItemCollection View => ((ListView)owner).Items;
        public int Count => list.Count;
        public UltraListViewItem this[int index] => list[index];
        public UltraListViewItem this[string key] => list.FirstOrDefault(i => i.Key == key) ?? throw new KeyNotFoundException(key);
        public bool Exists(string key) => list.Any(i => i.Key == key);
        public int IndexOf(string key) => list.FindIndex(i => i.Key == key);
        internal int IndexOf(UltraListViewItem item) => list.IndexOf(item);

        /// <summary>Adds the item; its appearance image (or the default image) becomes its icon.</summary>
        public void Add(UltraListViewItem item)
        {
            Image image = item.Appearance.Image as Image ?? owner.ItemSettings.DefaultImage;
            if (image != null) item.Item.ImageKey = owner.ImageKey(image);
            list.Add(item);
            item.Owner = this;
            Show(item);
        }

        public void AddRange(UltraListViewItem[] items) { foreach (UltraListViewItem i in items) Add(i); }
        public void RemoveAt(int index) { list[index].Owner = null; list[index].Item.Remove(); list.RemoveAt(index); }
        public void Clear() { foreach (UltraListViewItem i in list) i.Owner = null; list.Clear(); View.Clear(); }

        /// <summary>Puts the list item of <paramref name="item"/> at its place among the visible items, or takes it out when hidden.</summary>
        internal void Show(UltraListViewItem item)
        {
            item.Item.Remove();
            if (!item.Visible) return;
            int i = list.IndexOf(item);
            if (i == list.Count - 1) View.Add(item.Item);
            else View.Insert(list.Take(i).Count(x => x.Visible), item.Item);
            item.Group = item.Group;
        }

        public IEnumerator<UltraListViewItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraListViewSubItemColumnsCollection : IEnumerable<UltraListViewSubItemColumn>
    {
        private readonly List<UltraListViewSubItemColumn> list = new List<UltraListViewSubItemColumn>();
        private readonly UltraListView owner;
        internal UltraListViewSubItemColumnsCollection(UltraListView owner) { this.owner = owner; }

        public UltraListViewSubItemColumn this[string key] => list.FirstOrDefault(c => c.Key == key) ?? throw new KeyNotFoundException(key);
        public void AddRange(UltraListViewSubItemColumn[] columns) { foreach (UltraListViewSubItemColumn c in columns) { list.Add(c); owner.Columns.Add(c.Header); } }
        public IEnumerator<UltraListViewSubItemColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraListViewGroupsCollection : IEnumerable<UltraListViewGroup>
    {
        private readonly List<UltraListViewGroup> list = new List<UltraListViewGroup>();
        private readonly UltraListView owner;
        internal UltraListViewGroupsCollection(UltraListView owner) { this.owner = owner; }

        public UltraListViewGroup this[string key] => list.FirstOrDefault(g => g.Key == key) ?? throw new KeyNotFoundException(key);
        public bool Exists(string key) => list.Any(g => g.Key == key);
        public void Add(UltraListViewGroup group) { list.Add(group); ((ListView)owner).Groups.Add(group.Group); }
        public IEnumerator<UltraListViewGroup> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
