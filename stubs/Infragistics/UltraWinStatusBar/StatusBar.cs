// Stand-in for Infragistics (Infragistics.Win.UltraWinStatusBar, UltraWinProgressBar, UltraWinScrollBar): status, progress and scroll bars.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelStyle { Text, KeyState, Marquee, Date, Time }
    public enum PanelSizingMode { Default, Custom, Spring }
    public enum KeyState { CapsLock, NumLock, ScrollLock, InsertMode }

    public class KeyStateInfo { public KeyState Key { get; set; } }
    public class ProgressBarInfo { public int Value { get; set; } }

    /// <summary>One panel of the status bar, shown by a ToolStripStatusLabel.</summary>
    public class UltraStatusPanel : KeyedSubObjectBase
    {
        internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        private PanelSizingMode sizingMode;
        private Appearance appearance;

        public UltraStatusPanel() { Width = 100; }

        public string Text { get => Label.Text; set => Label.Text = value; }
        public int Width { get => Label.Width; set => Label.Width = value; }
        /// <summary>
        /// MinWidth is only stored here, so a spring panel can shrink below it, whereas
        /// Infragistics keeps a panel at least MinWidth wide.
        /// </summary>
        public int MinWidth { get; set; }
        public Size Padding { get => new Size(Label.Padding.Left, Label.Padding.Top); set => Label.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
        public PanelStyle Style { get; set; }
        public PanelSizingMode SizingMode { get => sizingMode; set { sizingMode = value; Label.Spring = value == PanelSizingMode.Spring; } }
        public DefaultableBoolean WrapText { get; set; }
        public KeyStateInfo KeyStateInfo { get; } = new KeyStateInfo();
        public ProgressBarInfo ProgressBarInfo { get; } = new ProgressBarInfo();
        /// <summary>Designer hook; resources are applied by ComponentResourceManager.ApplyResources.</summary>
        public string ForceApplyResources { get; set; }

        public Appearance Appearance
        {
            get => appearance ?? (Appearance = new Appearance());
            set { appearance = value; if (!value.ForeColor.IsEmpty) Label.ForeColor = value.ForeColor; if (!value.BackColor.IsEmpty) Label.BackColor = value.BackColor; }
        }

        /// <summary>Puts the current date, time or key state into the panels that show one.</summary>
        internal void Refresh()
        {
            if (Style == PanelStyle.Date) Text = DateTime.Now.ToShortDateString();
            else if (Style == PanelStyle.Time) Text = DateTime.Now.ToShortTimeString();
            else if (Style == PanelStyle.KeyState && KeyStateInfo.Key == KeyState.CapsLock)
            {
                try { Text = Control.IsKeyLocked(Keys.CapsLock) ? "CAPS" : string.Empty; }
                catch (NotSupportedException) { Text = string.Empty; }
                catch (NotImplementedException) { Text = string.Empty; }
            }
        }
    }

    public class UltraStatusPanelsCollection : Collection<UltraStatusPanel>
    {
        private readonly UltraStatusBar owner;
        internal UltraStatusPanelsCollection(UltraStatusBar owner) { this.owner = owner; }

        public UltraStatusPanel this[string key] { get { foreach (UltraStatusPanel p in this) if (p.Key == key) return p; return null; } }
        public void AddRange(UltraStatusPanel[] panels) { foreach (UltraStatusPanel p in panels) Add(p); }

        protected override void InsertItem(int index, UltraStatusPanel panel)
        {
            base.InsertItem(index, panel);
            owner.Items.Insert(index, panel.Label);
            panel.Refresh();
        }

        protected override void RemoveItem(int index) { owner.Items.Remove(this[index].Label); base.RemoveItem(index); }
        protected override void ClearItems() { foreach (UltraStatusPanel p in this) owner.Items.Remove(p.Label); base.ClearItems(); }
    }

    /// <summary>A StatusStrip with keyed panels; date, time and key-state panels refresh every second.</summary>
    public class UltraStatusBar : StatusStrip, ISupportInitialize
    {
        private readonly Timer clock = new Timer { Interval = 1000 };

        public UltraStatusBar()
        {
            Panels = new UltraStatusPanelsCollection(this);
            clock.Tick += (s, e) => { foreach (UltraStatusPanel p in Panels) p.Refresh(); };
            clock.Start();
        }

        public UltraStatusPanelsCollection Panels { get; }

        protected override void Dispose(bool disposing) { if (disposing) clock.Dispose(); base.Dispose(disposing); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Segmented, Continuous }

    public class UltraProgressBar : ProgressBar
    {
        private ProgressBarStyle style;
        public UIElementBorderStyle BorderStyle { get; set; }
        public new ProgressBarStyle Style { get => style; set { style = value; base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks; } }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle { Default, Office2007, Office2013 }

    /// <summary>The scroll bar's settings; range and enabled state go to the scroll bar itself.</summary>
    public class ScrollBarInfo
    {
        private readonly ScrollBar bar;
        internal ScrollBarInfo(ScrollBar bar) { this.bar = bar; }
        public bool Enabled { get => bar.Enabled; set => bar.Enabled = value; }
        public int LargeChange { get => bar.LargeChange; set => bar.LargeChange = value; }
        public int Maximum { get => bar.Maximum; set => bar.Maximum = value; }
        public bool ScrollTipsEnabled { get; set; }
        public bool SetFocusOnClick { get; set; }
        public ScrollBarViewStyle ViewStyle { get; set; }
    }

    public class UltraScrollBar : HScrollBar, ISupportInitialize
    {
        public UltraScrollBar() { ScrollBarInfo = new ScrollBarInfo(this); }
        public ScrollBarInfo ScrollBarInfo { get; }
        public Size NonAutoSize { get => Size; set => Size = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
