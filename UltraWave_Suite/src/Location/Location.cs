/*
 * Plain data holder for one location row, read by LocationDataAccess when inserting. Nullable ints
 * let a location lack an id, sort order, parent or plant until they are known.
 */
using System;

namespace UltraWave_Suite.Location
{
    public class Location
    {
        #region --members--

        private int? _id;
        private string _name = string.Empty;
        private string _description = string.Empty;
        private int? _sortOrder;
        private int? _parentId;
        /// <summary>
        /// A null PlantId makes SaveLocation create a plant first; null SortOrder and ParentId are
        /// written as database nulls.
        /// </summary>
        private int? _plantId;
        private Guid _tagId = Guid.Empty;

        #endregion

        #region --public interface--

        public int? Id
        { get { return _id; } set { _id = value; } }

        public string Name
        { get { return _name; } set { _name = value; } }

        public string Description
        { get { return _description; } set { _description = value; } }

        public int? SortOrder
        { get { return _sortOrder; } set { _sortOrder = value; } }

        public int? ParentId
        { get { return _parentId; } set { _parentId = value; } }

        public int? PlantId
        { get { return _plantId; } set { _plantId = value; } }

        public Guid TagId
        { get { return _tagId; } set { _tagId = value; } }

        #endregion
    }
}
