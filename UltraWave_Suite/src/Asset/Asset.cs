/*
 * Plain data holder for one asset row, with fields matching the columns that
 * AssetDataAccess.SaveAsset writes. Text fields start empty, the nullable ids start null, and
 * SortOrder starts at 0. SaveAsset returns the new row id but does not write it back into Id.
 */
using System.ComponentModel;
using UltraWave_Suite.Database;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Asset
{
    public class Asset
    {
        #region members
        private string _name = string.Empty;

        private string _description = string.Empty;

        private string _serialnumber = string.Empty;

        /// <summary>
        /// Stays null until a caller assigns it, for example from the value SaveAsset returns.
        /// </summary>
        private int? _id = null;

        /// <summary>
        /// When null, SaveAsset sends DBNull.Value, so the parent column holds database NULL.
        /// </summary>
        private int? _parentId = null;

        private int? _assetType = null;

        private int? _assetModel = null;

        private int _sortOrder = 0;
        #endregion

        #region properties
        public int? Id
        {
            get { return _id; }
            set { _id = value; }
        }


        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }


        public string SerialNumber
        {
            get { return _serialnumber; }
            set { _serialnumber = value; }
        }


        public int? ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }


        public int? AssetType
        {
            get { return _assetType; }
            set { _assetType = value; }
        }


        public int? AssetModel
        {
            get { return _assetModel; }
            set { _assetModel = value; }
        }


        /// <summary>
        /// Not nullable, so SaveAsset always writes a number to sortorder, 0 if never set.
        /// </summary>
        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }
        #endregion
    }
}
