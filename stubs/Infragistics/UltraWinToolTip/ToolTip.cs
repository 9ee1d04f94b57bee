// Stand-in for Infragistics (Infragistics.Win.UltraWinToolTip): tool tips over the WinForms ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo() { }
        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText; ToolTipImage = toolTipImage; ToolTipTitle = toolTipTitle; Enabled = enabled;
        }

        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        /// <summary>
        /// ToolTipImage is only stored in this stub and no icon is shown, unlike Infragistics,
        /// which draws the chosen image beside the text.
        /// </summary>
        public ToolTipImage ToolTipImage { get; set; }
        public DefaultableBoolean Enabled { get; set; }
    }

    /// <summary>Keeps one UltraToolTipInfo per control and shows it through a WinForms ToolTip.</summary>
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip tip = new ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> infos = new Dictionary<Control, UltraToolTipInfo>();
        private Control shown;

        public UltraToolTipManager() { tip.Popup += (s, e) => tip.ToolTipTitle = e.AssociatedControl != null && infos.TryGetValue(e.AssociatedControl, out UltraToolTipInfo i) ? i.ToolTipTitle ?? string.Empty : string.Empty; }
        public UltraToolTipManager(IContainer container) : this() { container?.Add(this); }

        public Control ContainingControl { get; set; }
        /// <summary>
        /// These appearances and DisplayStyle are only stored, so the tip keeps the plain WinForms
        /// look.
        /// </summary>
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ToolTipTitleAppearance { get; set; } = new Appearance();
        public ToolTipDisplayStyle DisplayStyle { get; set; }
        public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            if (info == null) infos.Remove(control); else infos[control] = info;
            tip.SetToolTip(control, info == null || info.Enabled == DefaultableBoolean.False ? null : info.ToolTipText);
        }

        public void ShowToolTip(Control control)
        {
            if (!infos.TryGetValue(control, out UltraToolTipInfo info)) return;
            shown = control;
            tip.ToolTipTitle = info.ToolTipTitle ?? string.Empty;
            tip.Show(info.ToolTipText ?? string.Empty, control, control.PointToClient(Cursor.Position), AutoPopDelay);
        }

        public void HideToolTip() { if (shown != null) tip.Hide(shown); shown = null; }

        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}
