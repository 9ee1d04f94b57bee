// Stand-in for Infragistics (Infragistics.Win.UltraWinTree) over a TreeView: nodes keep their key, order,
// visibility and selection here and show through WinForms tree nodes (hidden nodes stay in Nodes but are not shown).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
    public enum NodeConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised }
    public enum NodeStyle { Default, CheckBox }
    public enum NodePosition { Next }
    public enum SelectType { Default, Extended }
    public enum UltraTreeDisplayStyle { Default, WindowsVista }
    public enum UpdateMode { Default, OnActiveNodeChange }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; }
    }

    public class SelectEventArgs : EventArgs { }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public class Override
    {
        public SelectType SelectionType { get; set; }
        public NodeStyle NodeStyle { get; set; }
        public DefaultableBoolean ReserveImageSpace { get; set; }
    }

    public class UltraTree : TreeView, ISupportInitialize
    {
        private Override settings = new Override();
        private NodeConnectorStyle connectorStyle;
        private UltraTreeNode active;
        private bool byCode;

        public UltraTree() { Nodes = new TreeNodesCollection(this, null); HideSelection = false; }

        public new TreeNodesCollection Nodes { get; }
        /// <summary>
        /// BorderStyle hides the TreeView property and is only stored in this stub, so the border
        /// never changes, while Infragistics draws the chosen border style.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// DisplayStyle, DrawsFocusRect and ImageTransparentColor are only stored in this stub,
        /// while Infragistics applies them when drawing the tree.
        /// </summary>
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
        public DefaultableBoolean DrawsFocusRect { get; set; }
        public Color ImageTransparentColor { get; set; }
        public Size LeftImagesSize { get; set; } = new Size(16, 16);
        public Color NodeConnectorColor { get => LineColor; set => LineColor = value; }
        public UpdateMode UpdateMode { get; set; }
        /// <summary>
        /// Every style but None shows the same TreeView lines here, while Infragistics draws
        /// dotted, dashed, solid and the other styles differently.
        /// </summary>
        public NodeConnectorStyle NodeConnectorStyle { get => connectorStyle; set { connectorStyle = value; ShowLines = value != NodeConnectorStyle.None; } }
        /// <summary>
        /// NodeStyle is read only when a new Override is assigned, so changing NodeStyle on the
        /// current Override later leaves CheckBoxes as it was, unlike Infragistics, which applies
        /// such changes whenever they are made. ReserveImageSpace and SelectionType are not drawn.
        /// </summary>
        public Override Override { get => settings; set { settings = value ?? new Override(); CheckBoxes = settings.NodeStyle == NodeStyle.CheckBox; } }

        public new event AfterNodeSelectEventHandler AfterSelect;
        public event AfterNodeChangedEventHandler AfterActivate;
        public new event AfterNodeChangedEventHandler AfterExpand;
        public new event AfterNodeChangedEventHandler AfterCollapse;
        public event EventHandler SelectionDragStart;

        /// <summary>The node with the focus; setting it raises AfterActivate but leaves the selection alone.</summary>
        public UltraTreeNode ActiveNode
        {
            get => active;
            set
            {
                byCode = true;
                try { if (value == null || value.Item.TreeView == this) SelectedNode = value?.Item; }
                finally { byCode = false; }
                Activate(value);
            }
        }

        public SelectedNodesCollection SelectedNodes => new SelectedNodesCollection(All(Nodes).Where(n => n.selected));

        public UltraTreeNode GetNodeByKey(string key) => All(Nodes).FirstOrDefault(n => n.Key == key);
        public UltraTreeNode GetNodeFromPoint(Point point) => (GetNodeAt(point) as NodeItem)?.Node;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>All nodes below <paramref name="nodes"/>, hidden ones too, parents before children.</summary>
        internal static IEnumerable<UltraTreeNode> All(TreeNodesCollection nodes)
        {
            Stack<IEnumerator<UltraTreeNode>> stack = new Stack<IEnumerator<UltraTreeNode>>();
            stack.Push(nodes.GetEnumerator());
            while (stack.Count > 0)
            {
                if (!stack.Peek().MoveNext()) { stack.Pop(); continue; }
                UltraTreeNode n = stack.Peek().Current;
                yield return n;
                stack.Push(n.Nodes.GetEnumerator());
            }
        }

        private void Activate(UltraTreeNode node)
        {
            if (node == active) return;
            active = node;
            AfterActivate?.Invoke(this, new NodeEventArgs(node));
        }

        /// <summary>Selects or unselects <paramref name="node"/>; without extended selection, or when <paramref name="only"/>, it becomes the only selected node.</summary>
        internal void Select(UltraTreeNode node, bool selected, bool only = false)
        {
            if (selected && (only || settings.SelectionType != SelectType.Extended))
                foreach (UltraTreeNode n in All(Nodes).Where(n => n.selected && n != node)) n.Mark(false);
            node.Mark(selected);
            AfterSelect?.Invoke(this, new SelectEventArgs());
        }

        /// <summary>The selected nodes are marked again for the new SelectedNode. A click activates and selects only the node; with extended selection Ctrl+click toggles it in the selection, Shift+click adds it.</summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            foreach (UltraTreeNode n in SelectedNodes) n.Mark(true);
            if (byCode || !(e.Node is NodeItem item)) return;
            Activate(item.Node);
            if (settings.SelectionType == SelectType.Extended && (ModifierKeys & Keys.Control) != 0) Select(item.Node, !item.Node.selected);
            else Select(item.Node, true, (ModifierKeys & Keys.Shift) == 0);
        }

        /// <summary>Pressing the left button on a node's image or text activates and selects it before MouseClick, as the
        /// program's MouseClick expects (Mono's TreeView selects only after it).</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeViewHitTestInfo hit = HitTest(e.Location);
            if (e.Button == MouseButtons.Left && hit.Node is NodeItem item && (hit.Location & (TreeViewHitTestLocations.Image | TreeViewHitTestLocations.Label)) != 0) Press(item);
            base.OnMouseDown(e);
        }

        private void Press(NodeItem item) { SelectedNode = item; if (active != item.Node) OnAfterSelect(new TreeViewEventArgs(item)); }

        protected override void OnAfterExpand(TreeViewEventArgs e) { if (e.Node is NodeItem i) AfterExpand?.Invoke(this, new NodeEventArgs(i.Node)); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { if (e.Node is NodeItem i) AfterCollapse?.Invoke(this, new NodeEventArgs(i.Node)); }

        /// <summary>Dragging a node makes it active and selected (if it was not) and raises SelectionDragStart.</summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (e.Button != MouseButtons.Left || !(e.Item is NodeItem item)) return;
            if (!item.Node.selected || active != item.Node) Press(item);
            SelectionDragStart?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The image list key of <paramref name="image"/>, added on first use; the first entry is blank for nodes without an image.</summary>
        internal string ImageKey(Image image)
        {
            if (ImageList == null)
            {
                ImageList = new ImageList { ImageSize = LeftImagesSize, ColorDepth = ColorDepth.Depth32Bit };
                ImageList.Images.Add("", new Bitmap(1, 1));
            }
            if (image == null) return "";
            string key = "i" + RuntimeHelpers.GetHashCode(image);
            if (!ImageList.Images.ContainsKey(key)) ImageList.Images.Add(key, image);
            return key;
        }
    }

    internal class NodeItem : TreeNode
    {
        internal readonly UltraTreeNode Node;
        internal NodeItem(UltraTreeNode node, string text) : base(text) { Node = node; }
    }

    public class UltraTreeNode : KeyedSubObjectBase
    {
        internal readonly NodeItem Item;
        internal TreeNodesCollection Owner;
        internal bool selected;
        private bool visible = true;

        public UltraTreeNode() : this(null, null) { }

        public UltraTreeNode(string key, string text)
        {
            Key = key;
            Item = new NodeItem(this, text);
            Nodes = new TreeNodesCollection(null, this);
            LeftImages = new NodeImages(ShowImage);
            // RightImages gets no change callback, so images added to it are kept but never shown,
            // while Infragistics draws them to the right of the node text.
            RightImages = new NodeImages(null);
        }

        public TreeNodesCollection Nodes { get; }
        public NodeImages LeftImages { get; }
        public NodeImages RightImages { get; }
        public object Tag { get; set; }
        public string Text { get => Item.Text; set => Item.Text = value; }
        public UltraTreeNode Parent => Owner?.ParentNode;
        public int Index => Owner?.IndexOf(this) ?? -1;
        internal UltraTree Control => Owner == null ? null : Owner.Tree ?? Owner.ParentNode.Control;
        public int Level => Parent == null ? 0 : Parent.Level + 1;
        public bool IsRootLevelNode => Parent == null;
        public UltraTreeNode RootNode => Parent == null ? this : Parent.RootNode;
        public string FullPath => Parent == null ? Text : Parent.FullPath + (Control?.PathSeparator ?? "\\") + Text;
        public bool Expanded { get => Item.IsExpanded; set { if (value) Item.Expand(); else Item.Collapse(); } }
        public CheckState CheckedState { get => Item.Checked ? CheckState.Checked : CheckState.Unchecked; set => Item.Checked = value == CheckState.Checked; }

        /// <summary>A hidden node keeps its place in Nodes but is not shown.</summary>
        public bool Visible { get => visible; set { visible = value; Owner?.Show(this); } }

        public bool Selected
        {
            get => selected;
            set { if (Control != null) Control.Select(this, value); else Mark(value); }
        }

        internal void Mark(bool on)
        {
            selected = on;
            Item.BackColor = on ? SystemColors.Highlight : Color.Empty;
            // The tree's own SelectedNode Mono draws on the highlight with the focus and on a pale grey without: its text keeps the tree's colour.
            Item.ForeColor = on && Item.TreeView?.SelectedNode != Item ? SystemColors.HighlightText : Color.Empty;
        }

        internal void ShowImage()
        {
            UltraTree tree = Control;
            // Only the first left image is shown, and only when it is an Image object; an image
            // list index gives the blank entry. Infragistics shows every left image and resolves
            // indexes.
            if (tree != null && (LeftImages.Count > 0 || tree.ImageList != null)) Item.ImageKey = Item.SelectedImageKey = tree.ImageKey(LeftImages.Count > 0 ? LeftImages[0] as Image : null);
        }

        public void Remove() => Owner?.Remove(this);
        public void Reposition(TreeNodesCollection nodes) => nodes.Add(this);
        public void Reposition(TreeNodesCollection nodes, int index) { Owner?.Remove(this); nodes.Insert(index, this); }

        /// <summary>Moves this node (with its children) right after <paramref name="node"/>.</summary>
        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            TreeNodesCollection target = node.Owner;
            Owner?.Remove(this);
            target.Insert(target.IndexOf(node) + 1, this);
        }

        public bool IsAncestorOf(UltraTreeNode node)
        {
            for (UltraTreeNode p = node?.Parent; p != null; p = p.Parent) if (p == this) return true;
            return false;
        }

        public void ExpandAll() => Item.ExpandAll();
        public void CollapseAll() => Item.Collapse(false);
        public void BringIntoView() => Item.EnsureVisible();

        /// <summary>A copy of the node and its children, not in any tree.</summary>
        public UltraTreeNode Clone()
        {
            UltraTreeNode copy = new UltraTreeNode(Key, Text) { Tag = Tag, visible = visible, CheckedState = CheckedState };
            foreach (object image in LeftImages) copy.LeftImages.Add(image);
            foreach (UltraTreeNode child in Nodes) copy.Nodes.Add(child.Clone());
            return copy;
        }
    }

    public class NodeImages : IEnumerable
    {
        private readonly List<object> list = new List<object>();
        private readonly Action changed;
        internal NodeImages(Action changed) { this.changed = changed; }
        internal int Count => list.Count;
        internal object this[int index] => list[index];
        public void Add(object image) { list.Add(image); changed?.Invoke(); }
        public void Clear() { list.Clear(); changed?.Invoke(); }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class TreeNodesCollection : DisposableObjectCollectionBase, IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> list = new List<UltraTreeNode>();
        internal readonly UltraTree Tree;
        internal readonly UltraTreeNode ParentNode;

        internal TreeNodesCollection(UltraTree tree, UltraTreeNode parent) { Tree = tree; ParentNode = parent; }

        private TreeNodeCollection View => Tree != null ? ((TreeView)Tree).Nodes : ParentNode.Item.Nodes;
        public override int Count => list.Count;
        public UltraTreeNode this[int index] => list[index];
        public UltraTreeNode this[string key] => list.FirstOrDefault(n => n.Key == key) ?? throw new KeyNotFoundException(key);
        public bool Exists(string key) => list.Any(n => n.Key == key);
        internal int IndexOf(UltraTreeNode node) => list.IndexOf(node);
        public int IndexOf(string key) => list.FindIndex(n => n.Key == key);

        public void Add(UltraTreeNode node) => Insert(list.Count, node);

        internal void Insert(int index, UltraTreeNode node)
        {
            node.Owner?.Remove(node);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), node);
            node.Owner = this;
            Show(node);
            foreach (UltraTreeNode n in new[] { node }.Concat(UltraTree.All(node.Nodes))) n.ShowImage();
        }

        internal void Remove(UltraTreeNode node)
        {
            if (!list.Remove(node)) return;
            node.Owner = null;
            node.Item.Remove();
        }

        public void Clear() { foreach (UltraTreeNode n in list.ToList()) Remove(n); }

        /// <summary>Puts the WinForms node of <paramref name="node"/> at its place among the visible nodes, or takes it out when hidden.</summary>
        internal void Show(UltraTreeNode node)
        {
            node.Item.Remove();
            if (!node.Visible) return;
            int i = list.IndexOf(node);
            if (i == list.Count - 1) View.Add(node.Item);
            else View.Insert(list.Take(i).Count(n => n.Visible), node.Item);
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> list;
        internal SelectedNodesCollection(IEnumerable<UltraTreeNode> nodes) { list = nodes.ToList(); }
        public int Count => list.Count;
        public UltraTreeNode this[int index] => list[index];
        public IEnumerator<UltraTreeNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
