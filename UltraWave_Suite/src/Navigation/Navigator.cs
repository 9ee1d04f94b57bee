using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Node;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite.Navigation
{
    /// <summary>
    /// The picture navigator of the main window: the navigation image of the active tree node, or
    /// of its nearest parent that has one, with a marker for every navigation point placed on it.
    /// Clicking a marker hands the key of the node the point links to back to the main form.
    /// </summary>
    public class Navigator
    {
        public delegate void PointClickHandler(string Key);

        private const int MarkerSize = 10;

        private UltraPictureBox _Picture;
        private PointClickHandler _PointClick;
        private List<Control> _Markers = new List<Control>();

        public Navigator(UltraPictureBox NavigationPicture, PointClickHandler PointClick)
        {
            _Picture = NavigationPicture;
            _PointClick = PointClick;
        }

        /// <summary>
        /// Shows the image and points for ActiveNode. The marker of the point that links to
        /// ActiveNode itself is drawn red, the others blue. Without an image up the branch the
        /// picture stays empty.
        /// </summary>
        public void LoadPoints(UltraTreeNode ActiveNode)
        {
            foreach (Control marker in _Markers)
            {
                _Picture.Controls.Remove(marker);
                marker.Dispose();
            }
            _Markers.Clear();
            _Picture.Image = null;

            TreeNodeView imageNode = null;
            for (UltraTreeNode node = ActiveNode; node != null && imageNode == null; node = node.Parent)
            {
                TreeNodeView view = NodeBusinessLogic.TreeNodes[Convert.ToInt32(node.Key)] as TreeNodeView;
                if (view != null && view.NavigationImage != null && view.NavigationImage.OriginalSystemImage != null)
                    imageNode = view;
            }
            if (imageNode == null)
                return;

            Image image = imageNode.NavigationImage.OriginalSystemImage;
            _Picture.Image = image;

            // The image is shown whole and centred, never enlarged, so a point at XRatio 0.5 sits
            // in the middle of the drawn image whatever the size of the pane.
            double scale = Math.Min(1.0, Math.Min(_Picture.Width / (double)image.Width, _Picture.Height / (double)image.Height));
            int left = (int)((_Picture.Width - image.Width * scale) / 2);
            int top = (int)((_Picture.Height - image.Height * scale) / 2);

            NaviPoint filter = new NaviPoint();
            filter.NodeID = imageNode.NodeID;
            foreach (NaviPoint point in PersistenceFacade.GetInstance.Get(filter, NaviPoint.className))
            {
                point.NavImageSize = image.Size;
                Label marker = new Label();
                marker.Size = new Size(MarkerSize, MarkerSize);
                marker.Location = new Point(left + (int)(point.XRatio * image.Width * scale) - MarkerSize / 2,
                                            top + (int)(point.YRatio * image.Height * scale) - MarkerSize / 2);
                marker.BackColor = point.LinkedNodeID.ToString() == ActiveNode.Key ? Color.Red : Color.Blue;
                marker.Tag = point.LinkedNodeID.ToString();
                marker.Cursor = Cursors.Hand;
                marker.Click += new EventHandler(Marker_Click);
                _Picture.Controls.Add(marker);
                _Markers.Add(marker);
            }
        }

        private void Marker_Click(object sender, EventArgs e)
        {
            if (_PointClick != null)
                _PointClick(((Control)sender).Tag.ToString());
        }
    }
}
