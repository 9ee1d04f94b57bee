/*
 * Plain data holder for one assetreadable row, linking an asset id and a location id to a tag
 * Guid. AssetReadableDataAccess writes Asset, Location and TagId, but not Id.
 */
using System;
using UltraWave_Suite.Database;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.AssetReadable
{
    public class AsssetReadable
    {
        #region members
        /// <summary>
        /// Guid.Empty is the default, so an unset tag is still written to the tagid column.
        /// </summary>
        private Guid _tagid = Guid.Empty;

        private int? _id = null;

        private int? _asset = null;

        private int? _location = null;
        #endregion

        #region properties
        public int? Id
        {
            get { return _id; }
            set { _id = value; }
        }


        public int? Asset
        {
            get { return _asset; }
            set { _asset = value; }
        }


        public int? Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public Guid TagId
        {
            get { return _tagid; }
            set { _tagid = value; }
        }
        #endregion
    }
}
