// Stand-in for Infragistics (Infragistics.Win.UltraWinGrid enums, event arguments and handlers).
using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The library's Activation enum also has ActivateOnly and NoEdit, which this stub lacks, so
    /// only editable or disabled rows can be expressed here.
    /// </summary>
    public enum Activation { AllowEdit, Disabled }
    public enum AllowAddNew { Default, No }
    public enum AllowRowSummaries { Default, False }
    public enum AutoFitStyle { None, ResizeAllColumns }
    public enum CellClickAction { Default, EditAndSelectText, RowSelect, CellSelect }
    public enum ColumnStyle { Default, CheckBox }
    public enum FilterUIType { Default, FilterRow }
    public enum HeaderClickAction { Default, SortSingle, SortMulti }
    public enum RefreshRow { ReloadData }
    public enum ScrollBounds { Default, ScrollToFill }
    public enum ScrollStyle { Default, Immediate }
    public enum SelectType { Default, None, SingleAutoDrag }
    public enum ViewStyleBand { Default, OutlookGroupBy }
    public enum UltraComboStyle { Default, DropDownList }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }

    public class InitializeRowEventArgs : RowEventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row) : base(row) { }
    }

    public class DoubleClickRowEventArgs : RowEventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row) : base(row) { }
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
}
