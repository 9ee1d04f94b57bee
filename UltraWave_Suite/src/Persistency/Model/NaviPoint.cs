/*
 * Holds a navigation point: its own id, the node it belongs to, a linked node id and a pixel
 * location on a navigation image, plus that image's size so the location can be expressed as
 * fractions of the image width and height. It derives from DatabaseItem and can be duplicated
 * through the copy constructor.
 */
using System;

namespace UltraWave_Suite.Persistency.Model
{
    public class NaviPoint : DatabaseItem
    {
        private Nullable<int> _NaviPointID;
        private Nullable<int> _NodeID;
        private Nullable<int> _LinkedNodeID;
        private System.Drawing.Point _Location;

        public NaviPoint()
        {
        }

        /// <summary>
        /// Copies the four stored fields after the base copy; NavImageSize is not among them, so
        /// the copy's size is empty until set.
        /// </summary>
        public NaviPoint(NaviPoint Point)
            : base(Point)
        {
            this.NaviPointID = Point.NaviPointID;
            this.NodeID = Point.NodeID;
            this.LinkedNodeID = Point.LinkedNodeID;
            this.Location = Point.Location;
        }
        #region Getter/Setters

        public Nullable<int> NaviPointID
        {
            get { return _NaviPointID; }
            set { _NaviPointID = value; }
        }
        public Nullable<int> NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }
        public Nullable<int> LinkedNodeID
        {
            get { return _LinkedNodeID; }
            set { _LinkedNodeID = value; }
        }
        public System.Drawing.Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        /// <summary>
        /// The Nav Image Size is needed for translating the Point into relative coordinates.
        /// </summary>
        public System.Drawing.Size NavImageSize
        {
            get;
            set;
        }
        #endregion
        #region Derived Getter/Setters
        public double YRatio
        {
            get
            {
                // The cast forces floating division, e.g. Y 30 on a height of 120 gives 0.25
                // rather than integer 0; a zero height gives infinity, or NaN when Y is also 0.
                return Location.Y / (double)NavImageSize.Height;
            }
        }
        public double XRatio
        {
            get
            {
                return Location.X / (double)NavImageSize.Width;
            }
        }
        #endregion
        #region Static Data Access Methods
        public static string className { get { return "NaviPoint"; } }
        #endregion
        #region ToString
        public override string ToString()
        {
            return String.Format("id {0}, node id {1}, linked id {2}", NaviPointID, NodeID, LinkedNodeID);
        }
        #endregion
    }
}
