// Stand-in for Infragistics (Infragistics.Win.UltraWinGrid.UltraGrid) over a DataGridView: the rows of all bands
// are shown in one list, each band in columns of its own (a row's children below it while it is expanded, under a line
// with their band's captions; row header +/- toggles), and what the user
// selects and activates there is what Selected.Rows and ActiveRow report.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : DataGridView, IGridHost
    {
        private object dataSource;
        private UltraGridRow activeRow;
        private int updating;
        private bool dirty, syncing, dragArmed, sortDescending;
        private string sortKey;
        private Point mouseDownAt;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Selected = new Selected(DisplayLayout);
            AllowUserToAddRows = AllowUserToDeleteRows = false;
            ReadOnly = true;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersWidth = 28;
        }

        public UltraGridLayout DisplayLayout { get; }
        public Selected Selected { get; }
        public new RowsCollection Rows => DisplayLayout.Rows;
        public new object DataSource { get => dataSource; set => SetDataBinding(value, null, false); }
        public bool SyncWithCurrencyManager { get; set; }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event EventHandler AfterRowActivate;
        public event RowEventHandler AfterRowExpanded;
        public event RowEventHandler AfterRowCollapsed;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event CancelEventHandler SelectionDrag;
        public event UIElementEventHandler MouseEnterElement;

        public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns)
        {
            this.dataSource = dataSource;
            activeRow = null;
            DisplayLayout.Bind(dataSource, dataMember, hideNewColumns);
            InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            Stale();
        }

        /// <summary>The row the user (or the code) made current; setting it raises AfterRowActivate.</summary>
        public UltraGridRow ActiveRow
        {
            get => activeRow;
            set => Activate(value, true);
        }

        private void Activate(UltraGridRow row, bool show)
        {
            if (activeRow == row) return;
            activeRow = row;
            if (show && !dirty) ShowCurrent();
            AfterRowActivate?.Invoke(this, EventArgs.Empty);
        }

        public void BeginUpdate() => updating++;
        public void EndUpdate() { if (updating > 0 && --updating == 0) Schedule(); }
        public void SuspendRowSynchronization() { }
        public void ResumeRowSynchronization() { }

        void IGridHost.RowInitialized(UltraGridRow row) => InitializeRow?.Invoke(this, new InitializeRowEventArgs(row));

        void IGridHost.RowSelecting(UltraGridRow row, bool selected)
        {
            row.selected = selected;
            Stale();
        }

        void IGridHost.RowExpanded(UltraGridRow row)
        {
            if (row.Expanded) AfterRowExpanded?.Invoke(this, new RowEventArgs(row));
            else AfterRowCollapsed?.Invoke(this, new RowEventArgs(row));
            Stale();
        }

        void IGridHost.Redraw() => Stale();

        /// <summary>Marks the display stale; it is rebuilt once the current batch of changes is over.</summary>
        private void Stale()
        {
            if (dirty) return;
            dirty = true;
            Schedule();
        }

        /// <summary>A stale display is rebuilt after the current message, once no update batch is open.</summary>
        private void Schedule()
        {
            if (dirty && updating == 0 && IsHandleCreated) BeginInvoke(new MethodInvoker(Flush));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Schedule();
        }

        private void Flush()
        {
            if (!dirty || updating > 0) return;
            dirty = false;
            syncing = true;
            try
            {
                base.Rows.Clear();
                Columns.Clear();
                UltraGridOverride o = DisplayLayout.Override;
                ColumnHeadersVisible = DisplayLayout.Bands.Count > 0 && DisplayLayout.Bands[0].ColHeadersVisible;
                RowHeadersVisible = o.RowSelectors != DefaultableBoolean.False || DisplayLayout.Bands.Count > 1;
                MultiSelect = o.SelectTypeRow == SelectType.Default;
                SelectionMode = o.CellClickAction == CellClickAction.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                if (DisplayLayout.Bands.Count > 0) AddColumns(DisplayLayout.Bands[0]);
                if (Columns.Count > 0)
                    foreach (UltraGridRow r in DisplayLayout.Rows.Where(x => !x.Hidden)) AddRow(r);
                if (DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns) AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                ShowCurrent();
                ClearSelection();
                foreach (DataGridViewRow g in base.Rows) g.Selected = g.Tag is UltraGridRow r && r.selected;
            }
            finally { syncing = false; }
        }

        /// <summary>A band's own columns, those the data has, in their visible order and at the width the program gives
        /// them (ResizeAllColumns widens one whose texts need more). Band 0's captions head the list.</summary>
        private void AddColumns(UltraGridBand band)
        {
            foreach (UltraGridColumn c in band.Columns.Where(c => c.Property != null).OrderBy(c => c.Header.VisiblePosition))
            {
                bool image = typeof(Image).IsAssignableFrom(c.Property.PropertyType);
                DataGridViewColumn dc = image ? (DataGridViewColumn)new DataGridViewImageColumn { DefaultCellStyle = { NullValue = null } } : new DataGridViewTextBoxColumn();
                dc.Name = c.Key; dc.Tag = c; dc.Visible = !c.Hidden;
                dc.HeaderText = band.Index == 0 ? c.Header.Caption ?? c.Key : "";
                dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                if (c.Width > 0) dc.Width = dc.MinimumWidth = c.Width;
                Columns.Add(dc);
            }
        }

        /// <summary>A row in its band's columns, then, while it is expanded, each child band's rows under a line with the band's captions.</summary>
        private void AddRow(UltraGridRow r)
        {
            DataGridViewRow g = AddLine(r.Band, r, c => r.Cells[c.Key].Value);
            g.HeaderCell.Value = r.Band.ChildBands.Count == 0 ? "" : r.Expanded ? "-" : "+";
            if (r.Activation == Activation.Disabled) g.DefaultCellStyle.ForeColor = SystemColors.GrayText;
            if (r.Expanded)
                foreach (UltraGridChildBand cb in r.ChildBands)
                {
                    bool header = cb.Band.ColHeadersVisible;
                    foreach (UltraGridRow child in cb.Rows.Where(x => !x.Hidden))
                    {
                        if (header) AddLine(cb.Band, cb.Band, c => c.Header.Caption ?? c.Key).DefaultCellStyle.BackColor = SystemColors.Control;
                        header = false;
                        AddRow(child);
                    }
                }
        }

        /// <summary>A line holding <paramref name="tag"/> (a row, or the band for its header line) that shows texts in the band's columns,
        /// which are added when the band shows its first line.</summary>
        private DataGridViewRow AddLine(UltraGridBand band, object tag, Func<UltraGridColumn, object> text)
        {
            if (!Columns.Cast<DataGridViewColumn>().Any(dc => ((UltraGridColumn)dc.Tag).Band == band)) AddColumns(band);
            DataGridViewRow g = base.Rows[base.Rows.Add()];
            g.Tag = tag;
            foreach (DataGridViewColumn dc in Columns)
                if (dc.Tag is UltraGridColumn c && c.Band == band && !c.Hidden) g.Cells[dc.Index].Value = text(c);
            return g;
        }

        private void ShowCurrent()
        {
            DataGridViewRow g = base.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => x.Tag == activeRow);
            DataGridViewCell cell = g?.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible && ((UltraGridColumn)c.OwningColumn.Tag).Band == activeRow.Band);
            bool was = syncing;
            syncing = true;
            try { CurrentCell = cell; }
            finally { syncing = was; }
        }

        private UltraGridRow RowAt(int index) => index >= 0 && index < base.Rows.Count ? base.Rows[index].Tag as UltraGridRow : null;

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (!syncing && CurrentRow?.Tag is UltraGridRow r) Activate(r, false);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (syncing) return;
            foreach (UltraGridRow r in DisplayLayout.AllRows()) r.selected = false;
            foreach (DataGridViewRow g in SelectedRows) if (g.Tag is UltraGridRow r) r.selected = true;
            foreach (DataGridViewCell c in SelectedCells) if (c.OwningRow.Tag is UltraGridRow r) r.selected = true;
        }

        /// <summary>A click on a row's header (+/-) expands or collapses it (Mono raises no RowHeaderMouseClick).</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HitTestInfo hit = HitTest(e.X, e.Y);
            UltraGridRow r = hit.Type == DataGridViewHitTestType.RowHeader ? RowAt(hit.RowIndex) : null;
            if (r != null) r.Expanded = !r.Expanded;
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            UltraGridRow r = RowAt(e.RowIndex);
            if (r != null) DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(r));
        }

        /// <summary>A header click sorts the rows of the bands having that column by it; a second click reverses the order.</summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (DisplayLayout.Override.HeaderClickAction < HeaderClickAction.SortSingle) return;
            string key = Columns[e.ColumnIndex].Name;
            sortDescending = sortKey == key && !sortDescending;
            sortKey = key;
            Sort(DisplayLayout.Rows, key, sortDescending);
            Stale();
        }

        private static void Sort(RowsCollection rows, string key, bool descending)
        {
            if (rows.Count == 0) return;
            if (rows[0].Band.Columns.Exists(key))
            {
                List<UltraGridRow> sorted = rows.List.OrderBy(r => r.Cells[key].Value, Comparer<object>.Create(Compare)).ToList();
                if (descending) sorted.Reverse();
                rows.List.Clear(); rows.List.AddRange(sorted);
            }
            foreach (UltraGridRow r in rows.List.Where(r => r.childBands != null))
                foreach (UltraGridChildBand cb in r.childBands) Sort(cb.Rows, key, descending);
        }

        private static int Compare(object a, object b)
        {
            try { return a is IComparable x && a.GetType() == b?.GetType() ? x.CompareTo(b) : string.Compare(Convert.ToString(a), Convert.ToString(b)); }
            catch (ArgumentException) { return 0; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            UltraGridRow r = RowAt(hit.RowIndex);
            dragArmed = e.Button == MouseButtons.Left && hit.ColumnIndex >= 0 && r != null && r.selected;
            mouseDownAt = e.Location;
            base.OnMouseDown(e);
        }

        /// <summary>Dragging from a selected row raises SelectionDrag once per press.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragArmed || e.Button != MouseButtons.Left) return;
            Size d = SystemInformation.DragSize;
            if (Math.Abs(e.X - mouseDownAt.X) < d.Width && Math.Abs(e.Y - mouseDownAt.Y) < d.Height) return;
            dragArmed = false;
            SelectionDrag?.Invoke(this, new CancelEventArgs());
        }

        /// <summary>Entering a column header reports a text element inside a header element, a row's cell an element
        /// whose context is the row; leaving the cells leaves an element without context.</summary>
        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            UIElement element = e.RowIndex < 0 && e.ColumnIndex >= 0
                ? new TextUIElement(new HeaderUIElement(Columns[e.ColumnIndex].Name), Columns[e.ColumnIndex].HeaderText)
                : new UIElement(null, RowAt(e.RowIndex));
            DisplayLayout.UIElement.LastElementEntered = element;
            MouseEnterElement?.Invoke(this, new UIElementEventArgs(element));
        }

        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseLeave(e);
            DisplayLayout.UIElement.LastElementEntered = new UIElement(null, null);
        }
    }

    public class HeaderUIElement : UIElement
    {
        internal HeaderUIElement(string columnKey) : base(null, columnKey) { }
    }
}
