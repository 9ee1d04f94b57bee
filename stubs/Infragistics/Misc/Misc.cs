// Stand-in for Infragistics (Infragistics.Win.Misc): labels, buttons, group boxes and panels over their WinForms counterparts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle { Default, Office2003, Office2007, VisualStudio2005 }
    public enum ScreenPosition { Default, Manual }

    public class UltraLabel : Label
    {
        private Appearance appearance;
        private UIElementBorderStyle inner;
        public Appearance Appearance { get => appearance ?? (Appearance = new Appearance()); set => appearance = value?.Attach(this, appearance); }
        public UIElementBorderStyle BorderStyleInner { get => inner; set { inner = value; base.BorderStyle = Styles.ToBorder(value); } }
    }

    public class UltraButton : Button
    {
        private Appearance appearance;
        public Appearance Appearance { get => appearance ?? (Appearance = new Appearance()); set => appearance = value?.Attach(this, appearance); }
        /// <summary>
        /// ButtonStyle, ShowFocusRect, ShowOutline, UseOsThemes and ImageSize are only stored here
        /// and the control draws as a plain WinForms Button, whereas Infragistics renders the
        /// button with them.
        /// </summary>
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Size ImageSize { get; set; }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        private Appearance appearance;
        public Appearance Appearance { get => appearance ?? (Appearance = new Appearance()); set => appearance = value?.Attach(this, appearance); }
        /// <summary>
        /// ViewStyle, HeaderBorderStyle and BorderStyle are only stored in this stub, so the box
        /// draws as a plain WinForms GroupBox, whereas Infragistics draws the group box according
        /// to them.
        /// </summary>
        public GroupBoxViewStyle ViewStyle { get; set; }
        public UIElementBorderStyle HeaderBorderStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel whose children live in <see cref="ClientArea"/>, which fills it.</summary>
    public class UltraPanel : Panel
    {
        private Appearance appearance;
        private UIElementBorderStyle border;
        public UltraPanel() { ClientArea = new Panel { Dock = DockStyle.Fill }; Controls.Add(ClientArea); }
        public Panel ClientArea { get; }
        public Appearance Appearance { get => appearance ?? (Appearance = new Appearance()); set => appearance = value?.Attach(this, appearance); }
        public new UIElementBorderStyle BorderStyle { get => border; set { border = value; base.BorderStyle = Styles.ToBorder(value); } }
    }

    /// <summary>A group box that folds to its caption; a click on the caption toggles it.</summary>
    public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
    {
        private bool expanded = true;
        private Size expandedSize;

        public event EventHandler ExpandedStateChanged;
        public GroupBoxViewStyle ViewStyle { get; set; }
        public TextRenderingMode TextRenderingMode { get; set; }
        public Size ExpandedSize { get => expandedSize.IsEmpty ? Size : expandedSize; set { expandedSize = value; if (expanded) Size = value; } }

        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                if (!value) expandedSize = Size;
                expanded = value;
                Size = value ? ExpandedSize : new Size(Width, Font.Height + 8);
                foreach (Control c in Controls) c.Visible = value;
                ExpandedStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y <= Font.Height + 4) Expanded = !Expanded;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraExpandableGroupBoxPanel : Panel
    {
        public UltraExpandableGroupBoxPanel() { Dock = DockStyle.Fill; }
    }

    public class UltraDesktopAlertShowWindowInfo
    {
        public string Caption { get; set; }
        public string Text { get; set; }
        public string FooterText { get; set; }
        public ScreenPosition ScreenPosition { get; set; }
        public Point ScreenLocation { get; set; }
    }

    public class DesktopAlertLinkClickedEventArgs : EventArgs
    {
        public DesktopAlertLinkClickedEventArgs(UltraDesktopAlertShowWindowInfo info) { WindowInfo = info; }
        public UltraDesktopAlertShowWindowInfo WindowInfo { get; }
    }

    public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);

    /// <summary>Shows a small top-most window with caption, text, image and a footer link; it closes itself unless AutoClose is False.</summary>
    public class UltraDesktopAlert : Component, ISupportInitialize
    {
        public UltraDesktopAlert() { }
        public UltraDesktopAlert(IContainer container) { container?.Add(this); }

        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance TextAppearance { get; set; } = new Appearance();
        public Appearance FooterTextAppearance { get; set; } = new Appearance();
        public Size ImageSize { get; set; } = new Size(32, 32);
        public DefaultableBoolean AutoClose { get; set; }
        public DefaultableBoolean TreatCaptionAsLink { get; set; }
        public DefaultableBoolean TreatTextAsLink { get; set; }
        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;

        public void Show(UltraDesktopAlertShowWindowInfo info)
        {
            Form f = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, Text = info.Caption, TopMost = true, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Size = new Size(320, 140) };
            if (Appearance.Image is Image img) f.Controls.Add(new PictureBox { Image = img, Size = ImageSize, SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Left });
            Label text = new Label { Text = info.Text, Dock = DockStyle.Fill };
            LinkLabel footer = new LinkLabel { Text = info.FooterText, Dock = DockStyle.Bottom };
            footer.LinkClicked += (s, e) => { DesktopAlertLinkClicked?.Invoke(this, new DesktopAlertLinkClickedEventArgs(info)); f.Close(); };
            f.Controls.Add(text);
            f.Controls.Add(footer);
            text.BringToFront();
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            f.Location = info.ScreenPosition == ScreenPosition.Manual ? info.ScreenLocation : new Point(wa.Right - f.Width, wa.Bottom - f.Height);
            if (AutoClose != DefaultableBoolean.False)
            {
                // The alert closes after a fixed 5000 ms in this stub, whereas Infragistics takes
                // the delay from its AutoCloseDelay property.
                Timer t = new Timer { Interval = 5000 };
                t.Tick += (s, e) => { t.Dispose(); f.Close(); };
                t.Start();
            }
            f.Show();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Lays the children of <see cref="ContainerControl"/> out in rows, left to right.</summary>
    public class UltraFlowLayoutManager : Component, ISupportInitialize
    {
        private Control container;
        public UltraFlowLayoutManager() { }
        public UltraFlowLayoutManager(IContainer container) { container?.Add(this); }

        /// <summary>
        /// HorizontalAlignment is stored but Arrange ignores it, so each row starts at the left
        /// edge, whereas Infragistics aligns the rows by this setting.
        /// </summary>
        public DefaultableFlowLayoutAlignment HorizontalAlignment { get; set; }
        public Control ContainerControl
        {
            get => container;
            set
            {
                if (container != null) container.Layout -= Arrange;
                container = value;
                if (container != null) container.Layout += Arrange;
            }
        }

        private void Arrange(object sender, LayoutEventArgs e)
        {
            Rectangle area = container.DisplayRectangle;
            int x = area.Left, y = area.Top, rowHeight = 0;
            foreach (Control c in container.Controls)
            {
                if (!c.Visible) continue;
                if (x > area.Left && x + c.Width > area.Right) { x = area.Left; y += rowHeight + c.Margin.Vertical; rowHeight = 0; }
                c.Location = new Point(x + c.Margin.Left, y + c.Margin.Top);
                x += c.Width + c.Margin.Horizontal;
                rowHeight = Math.Max(rowHeight, c.Height);
            }
        }

        public void BeginInit() { }
        public void EndInit() { container?.PerformLayout(); }
    }
}
