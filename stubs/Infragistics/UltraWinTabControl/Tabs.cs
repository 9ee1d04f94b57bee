// Stand-in for Infragistics (Infragistics.Win.UltraWinTabControl, Infragistics.Win.UltraWinTabs): tabs over the WinForms TabControl.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabStyle { Default, VisualStudio2005 }
    public enum TabLayoutStyle { Default }
    public enum TabOrientation { Default, RightTop }

    /// <summary>A tab as the tab elements see it.</summary>
    public interface ITabItem
    {
        string ToolTipText { get; }
    }

    public class TabItemUIElement : UIElement
    {
        public TabItemUIElement(UIElement parent, ITabItem tab) : base(parent, tab) { TabItem = tab; }
        public ITabItem TabItem { get; }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum ViewStyle { Default, Office2003, VisualStudio2005 }
    public enum UltraTabControlStyle { Default, ApplicationDefined }

    public class UltraTab : KeyedSubObjectBase
    {
        private string text;
        private UltraTabPageControl page;

        public UltraTab() { }
        /// <summary>Designer overload; the flag is not used by the stand-in.</summary>
        public UltraTab(bool flag) { }

        internal UltraTabControl Owner { get; set; }
        public string Text { get => text; set { text = value; if (page != null) page.Text = value; } }
        public UltraTabPageControl TabPage { get => page; set { page = value; if (page != null && text != null) page.Text = text; } }
        public int Index => Owner?.Tabs.IndexOf(this) ?? -1;
        public bool Selected { get => Owner != null && Owner.SelectedTab == this; set { if (value && Owner != null) Owner.SelectedTab = this; } }
        /// <summary>Designer hook; resources are applied by ComponentResourceManager.ApplyResources.</summary>
        public string ForceApplyResources { get; set; }
    }

    public class UltraTabsCollection : Collection<UltraTab>
    {
        private readonly UltraTabControl owner;
        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        public void AddRange(UltraTab[] tabs) { foreach (UltraTab t in tabs) Add(t); }

        /// <summary>
        /// Only insertion is handled here: removing a tab leaves its page in the TabControl, while
        /// Infragistics stops showing a removed tab.
        /// </summary>
        protected override void InsertItem(int index, UltraTab tab)
        {
            base.InsertItem(index, tab);
            tab.Owner = owner;
            owner.ArrangePages();
        }
    }

    public class UltraTabPageControl : TabPage { }

    /// <summary>Holds controls shared by all tabs; the tab control keeps it and shows no tab for it.</summary>
    public class UltraTabSharedControlsPage : TabPage { }

    /// <summary>A TabControl whose pages follow the order of <see cref="Tabs"/>.</summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        public UltraTabControl() { Tabs = new UltraTabsCollection(this); }

        public UltraTabsCollection Tabs { get; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public UltraTabControlStyle Style { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public UltraWinTabs.TabLayoutStyle TabLayoutStyle { get; set; }
        public DefaultableBoolean ShowPartialTabs { get; set; }
        public DefaultableBoolean ShowTabListButton { get; set; }

        public new UltraTab SelectedTab
        {
            get { foreach (UltraTab t in Tabs) if (t.TabPage != null && t.TabPage == base.SelectedTab) return t; return null; }
            set { if (value?.TabPage != null) base.SelectedTab = value.TabPage; }
        }

        public UltraTab ActiveTab => SelectedTab;

        internal void ArrangePages()
        {
            int pos = 0;
            foreach (UltraTab t in Tabs)
            {
                if (t.TabPage == null) continue;
                if (TabPages.IndexOf(t.TabPage) != pos)
                {
                    TabPages.Remove(t.TabPage);
                    TabPages.Insert(pos, t.TabPage);
                }
                pos++;
            }
        }

        protected override Control.ControlCollection CreateControlsInstance() => new PageCollection(this);

        private class PageCollection : TabControl.ControlCollection
        {
            public PageCollection(TabControl owner) : base(owner) { }
            /// <summary>
            /// The shared controls page is never added, so controls placed on it appear on no tab
            /// here, unlike Infragistics, where they show on every tab.
            /// </summary>
            public override void Add(Control value) { if (!(value is UltraTabSharedControlsPage)) base.Add(value); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
