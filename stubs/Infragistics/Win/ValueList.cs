// Stand-in for Infragistics (Infragistics.Win.ValueList / ValueListItem): data value plus display text.
using System.Collections;
using System.Collections.ObjectModel;

namespace Infragistics.Win
{
    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }

        public object DataValue { get; set; }
        private string displayText;
        public string DisplayText { get => displayText ?? DataValue?.ToString() ?? string.Empty; set => displayText = value; }
        /// <summary>Designer hook; resources are applied by ComponentResourceManager.ApplyResources.</summary>
        public string ForceApplyResources { get; set; }
        public override string ToString() => DisplayText;
    }

    /// <summary>The items of a value list; when tied to a WinForms list it keeps that list in step.</summary>
    public class ValueListItemsCollection : Collection<ValueListItem>
    {
        private readonly IList mirror;

        public ValueListItemsCollection() { }
        public ValueListItemsCollection(IList mirror) { this.mirror = mirror; }

        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }

        public void AddRange(ValueListItem[] items) { foreach (ValueListItem i in items) Add(i); }

        protected override void InsertItem(int index, ValueListItem item) { base.InsertItem(index, item); mirror?.Insert(index, item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); mirror?.RemoveAt(index); }
        protected override void ClearItems() { base.ClearItems(); mirror?.Clear(); }
        protected override void SetItem(int index, ValueListItem item) { base.SetItem(index, item); if (mirror != null) mirror[index] = item; }
    }

    public class ValueList
    {
        public ValueList() { ValueListItems = new ValueListItemsCollection(); }
        public ValueListItemsCollection ValueListItems { get; }
    }
}
