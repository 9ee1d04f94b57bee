// Stand-in for Infragistics (Infragistics.Win.UltraWinExplorerBar): groups of clickable items, stacked top-down.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum UltraExplorerBarStyle { Default, ExplorerBar, Listbar, OutlookNavigationPane }
    public enum UltraExplorerBarViewStyle { Default, XP }
    public enum ItemDragStyle { Default, Off, Standard }
    public enum ItemHotTrackStyle { Default, Standard, UnderlineWhenExplorerBarHasFocus }

    public class AppearanceHolder { public Appearance Appearance { get; set; } }

    public class GroupSettings
    {
        public DefaultableBoolean AllowDrag { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
        public DefaultableBoolean AllowItemDrop { get; set; }
        public UIElementBorderStyle BorderStyleItemArea { get; set; }
        public UIElementButtonStyle HeaderButtonStyle { get; set; }
        public DefaultableBoolean HeaderVisible { get; set; }
        public DefaultableBoolean ShowExpansionIndicator { get; set; }
        public DefaultableBoolean NavigationAllowHide { get; set; }
    }

    public class ItemSettings
    {
        public ItemDragStyle AllowDragCopy { get; set; }
        public ItemDragStyle AllowDragMove { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
        public UIElementBorderStyle HotTrackBorderStyle { get; set; }
        public ItemHotTrackStyle HotTrackStyle { get; set; }
        public AppearanceHolder AppearancesSmall { get; } = new AppearanceHolder();
        public AppearanceHolder AppearancesLarge { get; } = new AppearanceHolder();
    }

    public class UltraExplorerBarItem : KeyedSubObjectBase
    {
        public string Text { get; set; }
        public ItemSettings Settings { get; } = new ItemSettings();
        /// <summary>Designer hook; resources are applied by ComponentResourceManager.ApplyResources.</summary>
        public string ForceApplyResources { get; set; }
    }

    public class UltraExplorerBarGroup : KeyedSubObjectBase
    {
        public string Text { get; set; }
        public KeyedList<UltraExplorerBarItem> Items { get; } = new KeyedList<UltraExplorerBarItem>();
        public GroupSettings Settings { get; } = new GroupSettings();
        public string ForceApplyResources { get; set; }
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    /// <summary>Shows each group as a header with one flat button per item; a click raises ItemClick.</summary>
    public class UltraExplorerBar : FlowLayoutPanel, ISupportInitialize
    {
        public UltraExplorerBar() { FlowDirection = FlowDirection.TopDown; WrapContents = false; AutoScroll = true; }

        public KeyedList<UltraExplorerBarGroup> Groups { get; } = new KeyedList<UltraExplorerBarGroup>();
        public GroupSettings GroupSettings { get; } = new GroupSettings();
        public ItemSettings ItemSettings { get; } = new ItemSettings();
        public new UIElementBorderStyle BorderStyle { get; set; }
        public Size ImageSizeSmall { get; set; } = new Size(16, 16);
        public string SettingsKey { get; set; }
        public bool ShowDefaultContextMenu { get; set; }
        public UltraExplorerBarStyle Style { get; set; }
        public UltraExplorerBarViewStyle ViewStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool NavigationAllowGroupReorder { get; set; }
        public bool NavigationCurrentGroupAreaHeaderVisible { get; set; }
        public bool NavigationOverflowButtonAreaVisible { get; set; }
        public event ItemClickEventHandler ItemClick;

        public void BeginInit() { }

        /// <summary>Builds the header labels and item buttons from <see cref="Groups"/>.</summary>
        public void EndInit()
        {
            // Groups and items become controls only here, so changes made after EndInit are not
            // shown until it runs again. Groups cannot be collapsed, and Style, ViewStyle and the
            // drag and edit settings have no effect in this stub, unlike Infragistics.
            Controls.Clear();
            foreach (UltraExplorerBarGroup g in Groups)
            {
                if (g.Settings.HeaderVisible != DefaultableBoolean.False) Controls.Add(new Label { Text = g.Text, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                foreach (UltraExplorerBarItem item in g.Items)
                {
                    Button b = new Button { Text = item.Text, FlatStyle = FlatStyle.Flat, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText, ImageAlign = ContentAlignment.MiddleLeft };
                    b.FlatAppearance.BorderSize = 0;
                    if (item.Settings.AppearancesSmall.Appearance?.Image is Image img) b.Image = new Bitmap(img, ImageSizeSmall);
                    b.Click += (s, e) => ItemClick?.Invoke(this, new ItemEventArgs(item));
                    Controls.Add(b);
                }
            }
        }
    }
}
