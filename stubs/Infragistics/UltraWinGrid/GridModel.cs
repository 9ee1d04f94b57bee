// Stand-in for Infragistics (Infragistics.Win.UltraWinGrid layout, bands, columns, rows and cells):
// bands and columns come from the data source's item properties, rows from its items, cell values from the items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>What a grid or combo does when its rows change.</summary>
    internal interface IGridHost
    {
        void Redraw();
        void RowSelecting(UltraGridRow row, bool selected);
        void RowInitialized(UltraGridRow row);
        void RowExpanded(UltraGridRow row);
    }

    public class UltraGridLayout
    {
        internal readonly IGridHost Host;
        internal UltraGridLayout(IGridHost host) { Host = host; }

        /// <summary>
        /// Appearance, BorderStyle, CaptionVisible, the scroll settings, GroupByBox and
        /// ViewStyleBand are only stored in this stub and change nothing the grid shows. The
        /// library applies them to the grid's look, its scrolling and its group-by area.
        /// </summary>
        public Appearance Appearance { get; set; } = new Appearance();
        public AutoFitStyle AutoFitStyle { get; set; }
        public BandsCollection Bands { get; } = new BandsCollection();
        public BandsCollection BandsSerializer => Bands;
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public List<ColScrollRegion> ColScrollRegions { get; } = new List<ColScrollRegion>();
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        internal RowsCollection Rows { get; private set; } = new RowsCollection(null);

        /// <summary>The grid's area; it knows the element the mouse entered last.</summary>
        public UltraGridUIElement UIElement { get; } = new UltraGridUIElement();

        /// <summary>Rebuilds bands and rows from <paramref name="dataSource"/>; bands and columns already in the
        /// layout (from the designer or an earlier binding) keep their settings, new columns start hidden when asked.</summary>
        internal void Bind(object dataSource, string dataMember, bool hideNewColumns)
        {
            if (dataSource is DataSet ds && string.IsNullOrEmpty(dataMember) && ds.Tables.Count > 0) dataSource = ds.Tables[0];
            object list = dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember ?? "");
            List<UltraGridBand> old = Bands.List.ToList();
            Bands.List.Clear();
            if (list != null)
                AddBand(old.FirstOrDefault(b => b.parentIndex < 0) ?? new UltraGridBand(ListBindingHelper.GetListName(list, null), -1), null,
                    ListBindingHelper.GetListItemProperties(list), list as ITypedList, new PropertyDescriptor[0], hideNewColumns, old);
            Rows = BuildRows(Bands.Count > 0 ? Bands[0] : null, list as IEnumerable, null);
        }

        private void AddBand(UltraGridBand band, UltraGridBand parent, PropertyDescriptorCollection props, ITypedList typed,
            PropertyDescriptor[] chain, bool hideNew, List<UltraGridBand> old)
        {
            band.Layout = this; band.Index = Bands.Count; band.ChildBands.Clear();
            Bands.List.Add(band);
            foreach (PropertyDescriptor pd in props)
            {
                if (IsList(pd.PropertyType))
                {
                    if (chain.Length > 3) continue;
                    PropertyDescriptor[] sub = chain.Concat(new[] { pd }).ToArray();
                    UltraGridBand child = old.FirstOrDefault(b => b.parentIndex >= 0 && b.Key == pd.Name) ?? new UltraGridBand(pd.Name, band.Index);
                    child.ListProperty = pd;
                    band.ChildBands.Add(child);
                    AddBand(child, band, typed != null ? typed.GetItemProperties(sub) : TypeDescriptor.GetProperties(ItemType(pd.PropertyType)), typed, sub, hideNew, old);
                }
                else
                {
                    UltraGridColumn col = band.Columns.Exists(pd.Name) ? band.Columns[pd.Name] : band.Columns.Add(pd.Name);
                    if (col.Property == null && !band.Columns.designed.Contains(col)) col.Hidden = hideNew;
                    col.Property = pd;
                }
            }
        }

        internal RowsCollection BuildRows(UltraGridBand band, IEnumerable items, UltraGridRow parent)
        {
            RowsCollection rows = new RowsCollection(band);
            if (items != null)
                foreach (object o in items) rows.List.Add(new UltraGridRow(band, o, parent, rows, items as IList, rows.List.Count));
            foreach (UltraGridRow r in rows.List) Host.RowInitialized(r);
            return rows;
        }

        private static bool IsList(Type t) => t != typeof(string) && !t.IsArray && typeof(IEnumerable).IsAssignableFrom(t);

        private static Type ItemType(Type t)
        {
            Type g = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? t
                : t.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return g != null ? g.GetGenericArguments()[0] : typeof(object);
        }

        /// <summary>Every row built so far, parents before their children.</summary>
        internal IEnumerable<UltraGridRow> AllRows() => Walk(Rows);

        private static IEnumerable<UltraGridRow> Walk(RowsCollection rows)
        {
            foreach (UltraGridRow r in rows.List)
            {
                yield return r;
                if (r.childBands != null)
                    foreach (UltraGridChildBand cb in r.childBands)
                        foreach (UltraGridRow c in Walk(cb.Rows)) yield return c;
            }
        }
    }

    public class UltraGridOverride
    {
        /// <summary>
        /// Of this override, the stub's grid reads only RowSelectors, SelectTypeRow,
        /// CellClickAction and HeaderClickAction, and only on the layout's own override. The
        /// appearances, the Allow settings and a band's Override are just stored, while the library
        /// applies them.
        /// </summary>
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public FilterUIType FilterUIType { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeRow { get; set; }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    public class UltraGridUIElement : UIElement
    {
        internal UltraGridUIElement() : base(null, null) { }
        public UIElement LastElementEntered { get; internal set; } = new UIElement(null, null);
    }

    /// <summary>A column scroll region; its width is kept, the grid has one scrolling area.</summary>
    public class ColScrollRegion
    {
        /// <summary>
        /// This stub discards the width argument, so the region keeps no size of its own; the
        /// library's ColScrollRegion takes it as the region's width.
        /// </summary>
        public ColScrollRegion(int width) { }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        internal readonly List<UltraGridBand> List = new List<UltraGridBand>();
        public int Count => List.Count;
        public UltraGridBand this[int index] => List[index];

        /// <summary>A band laid out in the designer; binding reuses it for the data with the same key.</summary>
        public void Add(UltraGridBand band) { band.Index = List.Count; List.Add(band); }
        public IEnumerator<UltraGridBand> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraGridBand : KeyedSubObjectBase
    {
        internal readonly int parentIndex;
        internal UltraGridLayout Layout;
        internal PropertyDescriptor ListProperty;
        internal readonly List<UltraGridBand> ChildBands = new List<UltraGridBand>();
        private bool colHeadersVisible = true;

        public UltraGridBand(string key, int parentIndex) { Key = key; this.parentIndex = parentIndex; Columns = new ColumnsCollection(this); }

        public ColumnsCollection Columns { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public bool ColHeadersVisible { get => colHeadersVisible; set { colHeadersVisible = value; Layout?.Host.Redraw(); } }
        public int Index { get; internal set; }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand band;
        private readonly List<UltraGridColumn> list = new List<UltraGridColumn>();
        internal readonly HashSet<UltraGridColumn> designed = new HashSet<UltraGridColumn>();
        internal ColumnsCollection(UltraGridBand band) { this.band = band; }

        public int Count => list.Count;
        public UltraGridColumn this[int index] => list[index];
        public UltraGridColumn this[string key] => list.FirstOrDefault(c => c.Key == key) ?? throw new ArgumentException("No column with key " + key);
        internal bool Exists(string key) => list.Any(c => c.Key == key);

        internal UltraGridColumn Add(string key) { UltraGridColumn c = new UltraGridColumn(key) { Band = band }; list.Add(c); return c; }

        /// <summary>Designer columns; their Hidden, Width and Header settings survive binding.</summary>
        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn c in columns) { c.Band = band; list.Add(c); designed.Add(c); }
        }

        public IEnumerator<UltraGridColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraGridColumn : KeyedSubObjectBase
    {
        private bool hidden;
        private int width;
        internal PropertyDescriptor Property;

        public UltraGridColumn(string key) { Key = key; }

        internal UltraGridBand Band { get; set; }
        public ColumnHeader Header { get; } = new ColumnHeader();
        public bool Hidden { get => hidden; set { hidden = value; Band?.Layout?.Host.Redraw(); } }
        public int Width { get => width; set { width = value; Band?.Layout?.Host.Redraw(); } }
        /// <summary>
        /// AutoCompleteMode and Style are only stored here. A column styled CheckBox still shows as
        /// text in the stub's grid, where the library draws a check box.
        /// </summary>
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public ColumnStyle Style { get; set; }
        public string ForceApplyResources { get; set; }
    }

    public class ColumnHeader
    {
        public string Caption { get; set; }
        public int VisiblePosition { get; set; }
    }

    public abstract class GridItemBase
    {
        public UltraGridBand Band { get; internal set; }
    }

    public class UltraGridRow : GridItemBase
    {
        private readonly RowsCollection owner;
        private bool hidden, expanded;
        private Activation activation;
        internal bool selected;
        internal List<UltraGridChildBand> childBands;

        private readonly object listObject;
        private readonly IList source;
        private readonly int position;

        internal UltraGridRow(UltraGridBand band, object listObject, UltraGridRow parent, RowsCollection owner, IList source, int position)
        {
            Band = band; this.listObject = listObject; ParentRow = parent; this.owner = owner; Cells = new CellsCollection(this);
            this.source = source; this.position = position;
        }

        private IGridHost Host => Band.Layout.Host;
        /// <summary>The item at the row's place in the bound list, read each time (the program may have put another object there).</summary>
        internal object ListObject => source != null && position < source.Count ? source[position] : listObject;
        internal UltraGridRow ParentRow { get; }
        public CellsCollection Cells { get; }
        public int Index => owner.List.IndexOf(this);
        public bool Hidden { get => hidden; set { hidden = value; Host.Redraw(); } }
        public Activation Activation { get => activation; set { activation = value; Host.Redraw(); } }
        public bool Selected { get => selected; set => Host.RowSelecting(this, value); }

        /// <summary>Setting it raises AfterRowExpanded or AfterRowCollapsed; only rows of a band with child bands expand.
        /// Expanding drops the child rows read before, so they are read again from the data.</summary>
        public bool Expanded
        {
            get => expanded;
            set { if (expanded == value || Band.ChildBands.Count == 0) return; expanded = value; if (value) childBands = null; Host.RowExpanded(this); }
        }

        /// <summary>The child rows, read from the row's list properties when first asked for after the row expands
        /// (so after AfterRowExpanded has filled them).</summary>
        public ChildBandsCollection ChildBands
        {
            get
            {
                if (childBands == null)
                    childBands = Band.ChildBands.Select(b => new UltraGridChildBand(b,
                        Band.Layout.BuildRows(b, b.ListProperty.GetValue(ListObject) as IEnumerable, this))).ToList();
                return new ChildBandsCollection(childBands);
            }
        }

        public bool HasChild() => ChildBands.Any(cb => cb.Rows.Count > 0);
        public bool HasParent() => ParentRow != null;
        public object GetCellValue(UltraGridColumn column) => Cells[column.Key].Value;

        /// <summary>ReloadData re-reads the child rows from the data; the flag raises InitializeRow again.</summary>
        public void Refresh(RefreshRow action, bool fireInitializeRow)
        {
            if (action == RefreshRow.ReloadData) childBands = null;
            if (fireInitializeRow) Host.RowInitialized(this);
            Host.Redraw();
        }
    }

    public class UltraGridChildBand
    {
        internal UltraGridChildBand(UltraGridBand band, RowsCollection rows) { Band = band; Rows = rows; }
        internal UltraGridBand Band { get; }
        public RowsCollection Rows { get; }
    }

    public class ChildBandsCollection : IEnumerable<UltraGridChildBand>
    {
        private readonly List<UltraGridChildBand> list;
        internal ChildBandsCollection(List<UltraGridChildBand> list) { this.list = list; }
        public int Count => list.Count;
        public UltraGridChildBand this[int index] => list[index];
        public IEnumerator<UltraGridChildBand> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        internal readonly List<UltraGridRow> List = new List<UltraGridRow>();
        internal RowsCollection(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; }
        public int Count => List.Count;
        public UltraGridRow this[int index] => List[index];

        /// <summary>Moves <paramref name="row"/> to position <paramref name="index"/> of this collection.</summary>
        public void Move(UltraGridRow row, int index)
        {
            List.Remove(row);
            List.Insert(Math.Min(index, List.Count), row);
            row.Band.Layout.Host.Redraw();
        }

        public void ExpandAll(bool recursive)
        {
            foreach (UltraGridRow r in List.ToList())
            {
                r.Expanded = true;
                if (recursive && r.Expanded) foreach (UltraGridChildBand cb in r.ChildBands) cb.Rows.ExpandAll(true);
            }
        }

        public IEnumerator<UltraGridRow> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> list;
        internal SelectedRowsCollection(IEnumerable<UltraGridRow> rows) { list = rows.ToList(); }
        public int Count => list.Count;
        public UltraGridRow this[int index] => list[index];
        public IEnumerator<UltraGridRow> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Selected
    {
        private readonly UltraGridLayout layout;
        internal Selected(UltraGridLayout layout) { this.layout = layout; }
        /// <summary>The selected rows in display order, parents before their children.</summary>
        public SelectedRowsCollection Rows => new SelectedRowsCollection(layout.AllRows().Where(r => r.selected));
    }

    public class CellsCollection
    {
        private readonly UltraGridRow row;
        private readonly Dictionary<string, UltraGridCell> cells = new Dictionary<string, UltraGridCell>();
        internal CellsCollection(UltraGridRow row) { this.row = row; }

        public bool Exists(string key) => row.Band.Columns.Exists(key);
        public UltraGridCell this[string key]
        {
            get
            {
                if (!cells.TryGetValue(key, out UltraGridCell c)) cells[key] = c = new UltraGridCell(row, row.Band.Columns[key]);
                return c;
            }
        }
    }

    public class UltraGridCell
    {
        private bool hasOwnValue;
        private object ownValue;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }

        internal UltraGridRow Row { get; }
        internal UltraGridColumn Column { get; }

        /// <summary>Reads and writes the bound item's property (or DataRow field); a read-only or unbound column keeps the value in the cell.</summary>
        public object Value
        {
            get => hasOwnValue || Column.Property == null ? ownValue : Column.Property.GetValue(Row.ListObject);
            set
            {
                if (Row.ListObject is DataRowView v && v.Row.Table.Columns.Contains(Column.Key)) v.Row[Column.Key] = value ?? DBNull.Value;
                else if (Column.Property != null && !Column.Property.IsReadOnly) Column.Property.SetValue(Row.ListObject, value);
                else { ownValue = value; hasOwnValue = true; }
                Row.Band.Layout.Host.Redraw();
            }
        }
    }
}
