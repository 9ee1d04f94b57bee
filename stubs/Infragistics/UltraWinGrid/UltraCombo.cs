// Stand-in for Infragistics (Infragistics.Win.UltraWinGrid.UltraCombo) over a ComboBox: the list shows the
// DisplayMember text of each visible row of the data source, Value is the ValueMember cell of the selected row.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraCombo : ComboBox, IGridHost, ISupportInitialize
    {
        private readonly List<UltraGridRow> shown = new List<UltraGridRow>();
        private object dataSource;
        private string displayMember, valueMember;
        private UltraGridRow selectedRow;
        private UltraComboStyle style;
        private bool syncing;

        public UltraCombo() { DisplayLayout = new UltraGridLayout(this); }

        public UltraGridLayout DisplayLayout { get; }
        public RowsCollection Rows => DisplayLayout.Rows;
        public new object DataSource { get => dataSource; set => SetDataBinding(value, null, false); }
        public new string DisplayMember { get => displayMember; set { displayMember = value; Fill(); } }
        public new string ValueMember { get => valueMember; set => valueMember = value; }
        /// <summary>
        /// DisplayStyle and BorderStyle are only stored and leave the combo's look unchanged here,
        /// whereas the library draws the combo by them.
        /// </summary>
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>A read-only combo keeps its value against the user's picks; the code can still set it.</summary>
        public bool ReadOnly { get; set; }

        public new UltraComboStyle DropDownStyle
        {
            get => style;
            set { style = value; base.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public event EventHandler ValueChanged;

        public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns)
        {
            this.dataSource = dataSource;
            selectedRow = null;
            DisplayLayout.Bind(dataSource, dataMember, hideNewColumns);
            Fill();
        }

        public UltraGridRow SelectedRow { get => selectedRow; set => Select(value); }

        /// <summary>The ValueMember cell of the selected row; with no row selected an editable combo gives its text.
        /// Setting it selects the first row whose value matches, otherwise it becomes the text.</summary>
        public object Value
        {
            get => selectedRow != null ? Cell(selectedRow, valueMember) : style != UltraComboStyle.DropDownList && Text.Length > 0 ? Text : null;
            set
            {
                UltraGridRow row = value == null ? null : Rows.FirstOrDefault(r => Equals(Cell(r, valueMember), value) || Convert.ToString(Cell(r, valueMember)) == Convert.ToString(value));
                Select(row);
                if (row == null && style != UltraComboStyle.DropDownList) Text = Convert.ToString(value);
            }
        }

        public bool IsItemInList(string text) => Rows.Any(r => string.Equals(DisplayText(r), text, StringComparison.CurrentCultureIgnoreCase));

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        void IGridHost.Redraw() => Fill();
        /// <summary>
        /// No InitializeRow event is raised for the combo's rows in this stub, unlike the library's
        /// UltraCombo, which raises one as each row is initialized.
        /// </summary>
        void IGridHost.RowInitialized(UltraGridRow row) { }
        void IGridHost.RowExpanded(UltraGridRow row) { }
        void IGridHost.RowSelecting(UltraGridRow row, bool selected)
        {
            if (selected) Select(row);
            else if (row == selectedRow) Select(null);
        }

        private static object Cell(UltraGridRow r, string member) =>
            string.IsNullOrEmpty(member) || !r.Cells.Exists(member) ? r.ListObject : r.Cells[member].Value;

        private string DisplayText(UltraGridRow r) => Convert.ToString(Cell(r, displayMember ?? valueMember));

        private void Fill()
        {
            syncing = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                shown.Clear();
                foreach (UltraGridRow r in Rows.Where(r => !r.Hidden)) { shown.Add(r); Items.Add(DisplayText(r)); }
                SelectedIndex = shown.IndexOf(selectedRow);
                EndUpdate();
            }
            finally { syncing = false; }
        }

        private void Select(UltraGridRow row)
        {
            if (row == selectedRow) return;
            if (selectedRow != null) selectedRow.selected = false;
            selectedRow = row;
            if (row != null) row.selected = true;
            syncing = true;
            try { SelectedIndex = shown.IndexOf(row); }
            finally { syncing = false; }
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (syncing || SelectedIndex < 0) return;
            UltraGridRow row = shown[SelectedIndex];
            if (ReadOnly || row.Activation == Activation.Disabled)
            {
                syncing = true;
                try { SelectedIndex = shown.IndexOf(selectedRow); }
                finally { syncing = false; }
                return;
            }
            Select(row);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!syncing && SelectedIndex < 0 && selectedRow != null && style != UltraComboStyle.DropDownList) Select(null);
        }
    }
}
