// Stand-in for Infragistics (Infragistics.Win.UltraWinDock): docked panes that hold their controls and can be shown and closed.
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { Floating, DockedTop, DockedLeft, DockedBottom, DockedRight }
    public enum Location { Top, Bottom, Left, Right }
    public enum DragWindowStyle { Default, TabGroup }
    public enum WindowStyle { Default, SlidingTabs }
    public enum DefaultableOrientation { Default, Horizontal, Vertical }

    public class DockGroupSettings
    {
        public DefaultableOrientation SlidingGroupOrientation { get; set; }
        public Location TabLocation { get; set; }
        public UltraWinTabs.TabStyle TabStyle { get; set; }
    }

    public abstract class DockablePaneBase : KeyedSubObjectBase
    {
        protected DockablePaneBase(Guid id) { Id = id; }
        internal Guid Id { get; }
        public Size Size { get; set; }
        public bool Closed { get; set; }
        internal UltraDockManager Manager { get; set; }
        /// <summary>The control that is shown or hidden for this pane.</summary>
        internal virtual Control Host => null;

        public void Show() { Closed = false; if (Host != null) Host.Visible = true; }

        public void Close()
        {
            Closed = true;
            if (Host != null) Host.Visible = false;
            Manager?.OnPaneHidden(this);
        }

        public void ResetMaximumSize() { if (Host != null) Host.MaximumSize = Size.Empty; }
    }

    public class DockAreaPane : DockablePaneBase
    {
        public DockAreaPane(DockedLocation location, Guid id) : base(id) { DockedLocation = location; }
        public DockedLocation DockedLocation { get; }
        public Guid DockedBefore { get; set; }
        public Point FloatingLocation { get; set; }
        public KeyedList<DockablePaneBase> Panes { get; } = new KeyedList<DockablePaneBase>();
    }

    public class DockableControlPane : DockablePaneBase
    {
        /// <summary>
        /// The index, floatingParentId and floatingIndex arguments are ignored in this stub, while
        /// Infragistics uses them to place the pane at its position within its docked and floating
        /// groups.
        /// </summary>
        public DockableControlPane(Guid id, Guid parentId, int index, Guid floatingParentId, int floatingIndex) : base(id) { ParentId = parentId; }
        /// <summary>The docked area the pane lies in (the area that lists it may be its floating one).</summary>
        internal Guid ParentId { get; }
        public Control Control { get; set; }
        public Size FlyoutSize { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
        /// <summary>The docking area around the control (else its window, else the control).</summary>
        internal override Control Host => (Control?.Parent as DockableWindow)?.Parent as WindowDockingArea ?? (Control)(Control?.Parent as DockableWindow) ?? Control;
    }

    public class PaneEventArgs : EventArgs
    {
        public PaneEventArgs(DockablePaneBase pane) { Pane = pane; }
        public DockablePaneBase Pane { get; }
    }

    public delegate void PaneEventHandler(object sender, PaneEventArgs e);

    public class PaneHiddenEventArgs : EventArgs
    {
        public PaneHiddenEventArgs(DockablePaneBase pane) { Pane = pane; }
        public DockablePaneBase Pane { get; }
    }

    public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

    /// <summary>A panel the dock manager places; docking areas are docked to a side of the host form.</summary>
    public class DockManagerArea : Panel { public UltraDockManager Owner { get; set; } }
    public class WindowDockingArea : DockManagerArea { }
    public class DockableWindow : DockManagerArea { }
    /// <summary>
    /// Unpinned tab areas and auto-hide controls start hidden and nothing in this stub shows them,
    /// so unpinned panes never slide out as they do in Infragistics.
    /// </summary>
    public class UnpinnedTabArea : DockManagerArea { public UnpinnedTabArea() { Visible = false; } }
    public class AutoHideControl : DockManagerArea { public AutoHideControl() { Visible = false; } }

    /// <summary>Docks each pane's docking area to the side its DockAreaPane names, with the saved size, and hides closed panes.</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager() { }
        public UltraDockManager(IContainer container) { container?.Add(this); }

        public DockGroupSettings DefaultGroupSettings { get; } = new DockGroupSettings();
        public KeyedList<DockAreaPane> DockAreas { get; } = new KeyedList<DockAreaPane>();
        public DragWindowStyle DragWindowStyle { get; set; }
        public Control HostControl { get; set; }
        public string SettingsKey { get; set; }
        public UltraWinTabs.TabStyle UnpinnedTabStyle { get; set; }
        public WindowStyle WindowStyle { get; set; }
        public event PaneEventHandler AfterDockChange;
        public event PaneHiddenEventHandler PaneHidden;

        public KeyedList<DockableControlPane> ControlPanes
        {
            get
            {
                KeyedList<DockableControlPane> list = new KeyedList<DockableControlPane>();
                foreach (DockAreaPane area in DockAreas)
                    foreach (DockablePaneBase p in area.Panes)
                        if (p is DockableControlPane c) list.Add(c);
                return list;
            }
        }

        internal void OnPaneHidden(DockablePaneBase pane) => PaneHidden?.Invoke(this, new PaneHiddenEventArgs(pane));

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (DockAreaPane area in DockAreas)
            {
                area.Manager = this;
                foreach (DockablePaneBase p in area.Panes)
                {
                    p.Manager = this;
                    if (!(p is DockableControlPane pane) || pane.Control == null) continue;
                    pane.Control.Dock = DockStyle.Fill;
                    if (pane.Control.Parent is DockableWindow w) w.Dock = DockStyle.Fill;
                    if (pane.Host is WindowDockingArea dockArea)
                    {
                        DockAreaPane docked = DockAreas.FirstOrDefault(a => a.Id == pane.ParentId) ?? area;
                        dockArea.Dock = docked.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : docked.DockedLocation == DockedLocation.DockedBottom ? DockStyle.Bottom
                            : docked.DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left : docked.DockedLocation == DockedLocation.DockedRight ? DockStyle.Right : DockStyle.None;
                        if (!docked.Size.IsEmpty) dockArea.Size = docked.Size;
                    }
                    pane.Host.Visible = !pane.Closed;
                    AfterDockChange?.Invoke(this, new PaneEventArgs(pane));
                }
            }
            if (HostControl != null)
                foreach (Control c in HostControl.Controls)
                    if (c is WindowDockingArea a && a.Controls.Count == 0) a.Visible = false;
        }

        /// <summary>Writes the panes (key, place, size, closed) as a SOAP-style document.</summary>
        public void SaveAsXML(string fileName)
        {
            const string soap = "http://schemas.xmlsoap.org/soap/envelope/";
            using (XmlWriter w = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("SOAP-ENV", "Envelope", soap);
                w.WriteStartElement("SOAP-ENV", "Body", soap);
                w.WriteStartElement("DockManager");
                w.WriteAttributeString("SettingsKey", SettingsKey ?? string.Empty);
                w.WriteStartElement("DefaultGroupSettings");
                w.WriteAttributeString("TabStyle", DefaultGroupSettings.TabStyle.ToString());
                w.WriteEndElement();
                w.WriteStartElement("ControlPanes");
                w.WriteStartElement("DockableControlPanesCollection");
                foreach (DockAreaPane area in DockAreas)
                    foreach (DockablePaneBase p in area.Panes)
                    {
                        w.WriteStartElement("Pane");
                        w.WriteAttributeString("Key", p.Key ?? string.Empty);
                        w.WriteAttributeString("DockedLocation", area.DockedLocation.ToString());
                        w.WriteAttributeString("Size", area.Size.Width + "," + area.Size.Height);
                        w.WriteAttributeString("Closed", p.Closed.ToString());
                        w.WriteEndElement();
                    }
                w.WriteEndDocument();
            }
        }

        /// <summary>Reads back what SaveAsXML wrote: each known pane is shown or closed as it was saved.</summary>
        public void LoadFromXML(string fileName)
        {
            // This stub restores only whether each known pane is closed or shown, and it ignores
            // the saved place and size; Infragistics restores the whole saved docking layout.
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlElement e in doc.GetElementsByTagName("Pane"))
                foreach (DockAreaPane area in DockAreas)
                    foreach (DockablePaneBase p in area.Panes)
                        if (p.Key == e.GetAttribute("Key"))
                        {
                            if (bool.TryParse(e.GetAttribute("Closed"), out bool closed) && closed) p.Close();
                            else p.Show();
                        }
        }
    }
}
