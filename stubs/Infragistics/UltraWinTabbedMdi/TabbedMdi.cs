// Stand-in for Infragistics (Infragistics.Win.UltraWinTabbedMdi): each MDI child gets a tab in a strip at the top of the MDI parent.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public enum MdiTabPosition { First, Last }
    public enum ViewStyle { Default, Office2007 }

    /// <summary>
    /// TabOrientation is only stored in this stub, so the strip stays docked at the top with its
    /// tabs along the top edge, while Infragistics places the tabs according to the chosen
    /// orientation.
    /// </summary>
    public class MdiTabGroupSettings { public TabOrientation TabOrientation { get; set; } }

    public class MdiTab : ITabItem
    {
        internal readonly TabPage Page;
        internal MdiTab(Form form, MdiTabGroup group) { Form = form; TabGroup = group; Page = new TabPage(form.Text) { Tag = this }; }

        public Form Form { get; }
        public MdiTabGroup TabGroup { get; }
        public string ToolTip { get => Page.ToolTipText; set => Page.ToolTipText = value; }
        public string ToolTipText => ToolTip;

        /// <summary>Moves this tab to the first place or right after <paramref name="relative"/>.</summary>
        public void Reposition(MdiTab relative, MdiTabPosition position)
        {
            TabGroup.Tabs.Remove(this);
            TabGroup.Strip.TabPages.Remove(Page);
            int at = position == MdiTabPosition.First || relative == null ? 0 : TabGroup.Tabs.IndexOf(relative) + 1;
            TabGroup.Tabs.Insert(at, this);
            TabGroup.Strip.TabPages.Insert(at, Page);
        }
    }

    public class MdiTabGroup
    {
        internal readonly TabControl Strip;
        internal MdiTabGroup(TabControl strip, int index) { Strip = strip; Index = index; }
        public int Index { get; }
        public Collection<MdiTab> Tabs { get; } = new Collection<MdiTab>();
        public MdiTab FirstDisplayedTab => Tabs.Count > 0 ? Tabs[0] : null;
    }

    public class MdiTabEventArgs : EventArgs
    {
        public MdiTabEventArgs(MdiTab tab) { Tab = tab; }
        public MdiTab Tab { get; }
    }

    public delegate void MdiTabEventHandler(object sender, MdiTabEventArgs e);

    /// <summary>Shows the MDI children of <see cref="MdiParent"/> maximized, one tab each; picking a tab activates its form.</summary>
    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        private readonly TabControl strip = new TabControl { Dock = DockStyle.Top, Height = 24, ShowToolTips = true };
        private readonly MdiTabGroup group;
        private Form mdiParent;
        private MdiTab hovered;

        public UltraTabbedMdiManager() : this(null) { }
        public UltraTabbedMdiManager(IContainer container)
        {
            container?.Add(this);
            // This stub only ever has this one tab group, unlike Infragistics, where the user can
            // split tabs into further groups.
            group = new MdiTabGroup(strip, 0);
            TabGroups.Add(group);
            strip.SelectedIndexChanged += (s, e) => { if (strip.SelectedTab?.Tag is MdiTab t && mdiParent?.ActiveMdiChild != t.Form) t.Form.Activate(); };
            strip.MouseMove += OnStripMouseMove;
            strip.MouseLeave += (s, e) => SetHovered(null);
        }

        public Collection<MdiTabGroup> TabGroups { get; } = new Collection<MdiTabGroup>();
        public MdiTabGroupSettings TabGroupSettings { get; } = new MdiTabGroupSettings();
        public bool AllowMaximize { get; set; }
        public DefaultableBoolean AllowNestedTabGroups { get; set; }
        public string SettingsKey { get; set; }
        public bool ShowToolTips { get => strip.ShowToolTips; set => strip.ShowToolTips = value; }
        /// <summary>
        /// ViewStyle is only stored in this stub, so the tabs keep the plain TabControl look, while
        /// Infragistics draws them in the chosen style.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        public event MdiTabEventHandler TabDisplaying;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        public Form MdiParent
        {
            get => mdiParent;
            set
            {
                if (mdiParent != null) { mdiParent.MdiChildActivate -= OnMdiChildActivate; mdiParent.Controls.Remove(strip); }
                mdiParent = value;
                if (mdiParent != null) { mdiParent.MdiChildActivate += OnMdiChildActivate; mdiParent.Controls.Add(strip); }
            }
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            Form child = mdiParent.ActiveMdiChild;
            if (child == null) return;
            MdiTab tab = null;
            foreach (MdiTab t in group.Tabs) if (t.Form == child) tab = t;
            if (tab == null)
            {
                tab = new MdiTab(child, group);
                group.Tabs.Add(tab);
                strip.TabPages.Add(tab.Page);
                MdiTab added = tab;
                child.TextChanged += (s, a) => added.Page.Text = child.Text;
                child.FormClosed += (s, a) => { group.Tabs.Remove(added); strip.TabPages.Remove(added.Page); };
                TabDisplaying?.Invoke(this, new MdiTabEventArgs(tab));
                if (child.WindowState != FormWindowState.Maximized) child.WindowState = FormWindowState.Maximized;
            }
            strip.SelectedTab = tab.Page;
        }

        private void OnStripMouseMove(object sender, MouseEventArgs e)
        {
            MdiTab over = null;
            for (int i = 0; i < strip.TabCount; i++)
                if (strip.GetTabRect(i).Contains(e.Location)) over = strip.TabPages[i].Tag as MdiTab;
            SetHovered(over);
        }

        private void SetHovered(MdiTab tab)
        {
            if (tab == hovered) return;
            if (hovered != null) MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new TabItemUIElement(null, hovered)));
            hovered = tab;
            if (tab != null) MouseEnterElement?.Invoke(this, new UIElementEventArgs(new TabItemUIElement(null, tab)));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
