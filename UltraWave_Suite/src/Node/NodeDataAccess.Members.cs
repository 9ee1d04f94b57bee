/*
 * Writes a node's image links and a category's detail row inside a caller's transaction, and reads
 * one category back with its lubrication settings. Links of one image kind are replaced by
 * deleting the node's existing links of that kind and then inserting the new ones. Images not yet
 * stored are saved first, so they have an id to link. The detail insert builds its column list and
 * value list side by side, choosing columns by database type, device database version, connected
 * device and program version. GetCategory rests on GetCategories, then fills the lubrication
 * fields with a second query that runs only on a server database from p52 on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess
    {
        #region Node images

        /// <summary>
        /// Links one image to the node on Trans. An image not yet stored is saved first, so it gets
        /// its ImageID. A null image links nothing.
        /// </summary>
        public bool SaveNodeImage(SysImage Image, int NodeID, IDbTransaction Trans)
        {
            if (Image == null)
                return false;

            // The new id is written back into the caller's SysImage, and the image is saved on the
            // same Trans as the link row.
            if (Image.ImageID == null)
                Image.ImageID = _ImageManager.SaveImage(Image, Trans);

            using (IDbCommand Cmd = ParamCommand(Trans, "insert into tbl_mast_nodeimages (node_id, img_id) values ({0},{1});", NodeID, Image.ImageID))
            {
                Cmd.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The result is always true; a null list or a null entry links nothing, and database
        /// errors reach the caller only as exceptions.
        /// </summary>
        public bool SaveNodeImages(List<SysImage> Images, int NodeID, IDbTransaction Trans)
        {
            if (Images != null)
            {
                foreach (SysImage Image in Images)
                    SaveNodeImage(Image, NodeID, Trans);
            }
            return true;
        }

        /// <summary>
        /// Replaces the node's links of one kind. Node icons and default images count as one kind,
        /// as in the image browser; navigation images are the other.
        /// </summary>
        public bool UpdateNodeImages(ImageBusinessLogic.ImageTypes ImageType, List<SysImage> Images, int NodeID, IDbTransaction Trans)
        {
            // Any type other than NavigationImage pairs with DefaultImages: an update for some
            // other type X deletes links whose img_type is X or DefaultImages, while a
            // NavigationImage update passes the same value twice.
            ImageBusinessLogic.ImageTypes SameKind = ImageType == ImageBusinessLogic.ImageTypes.NavigationImage
                ? ImageBusinessLogic.ImageTypes.NavigationImage : ImageBusinessLogic.ImageTypes.DefaultImages;

            // The delete must run before SaveNodeImages so the new links are not removed with the
            // old ones; a null Images list therefore only clears that kind.
            using (IDbCommand Cmd = ParamCommand(Trans, "delete from tbl_mast_nodeimages where node_id={0} and img_id in " +
                "(select img_id from tbl_mast_sysimages where img_type in ({1},{2}));", NodeID, (int)ImageType, (int)SameKind))
            {
                Cmd.ExecuteNonQuery();
            }
            return SaveNodeImages(Images, NodeID, Trans);
        }

        public bool UpdateNodeImage(ImageBusinessLogic.ImageTypes ImageType, SysImage Image, int NodeID, IDbTransaction Trans)
        {
            // A null Image becomes a one-entry list whose entry SaveNodeImage skips, so the call
            // only clears the node's links of that kind and still returns true.
            return UpdateNodeImages(ImageType, new List<SysImage> { Image }, NodeID, Trans);
        }

        #endregion

        #region Category detail

        /// <summary>
        /// Inserts the detail row of a category on Trans and stores the new det_id in DetailID. The
        /// columns written follow the same database and version rules as GetCategoryDetail.
        /// </summary>
        public bool SaveCategoryDetail(CategoryDetail Detail, IDbTransaction Trans)
        {
            // Columns and Values must stay in step: the value at index i fills placeholder {i}
            // built below, so every AddRange pair adds the same count to both lists.
            List<string> Columns = new List<string> { "node_id", "cat_intervel", "intervel_type", "soft_id" };
            // The interval type is written only when there is an interval, and soft_id stays null
            // when no sensor is set.
            List<object> Values = new List<object> { Detail.CategoryID, Detail.CategoryIntervel,
                Detail.CategoryIntervel == null ? (object)null : (int)Detail.IntervelType,
                Detail.CategorySensor == null ? null : Detail.CategorySensor.SoftID };

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Version is null when there is no device database information.
                int? Version = BLShared.DbInformationFromDeviceDB?.DatabaseVersion;
                bool Mk1 = BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1;
                // A lifted comparison with a null Version is false, so an unknown version gets
                // every column. Version 8 gets the five columns here but not the two below.
                if (!(Version < 7))
                {
                    // The device database has one filter and one mixer column, filled from the mk1
                    // or mk2 setting of the connected device.
                    Columns.AddRange(new[] { "emissivity", "filter", "mixer", "recordtime", "samplerate" });
                    Values.AddRange(new object[] { Detail.Emissivity, Mk1 ? Detail.Filter_mk1 : Detail.Filter_mk2,
                        Mk1 ? Detail.Mixer_mk1 : Detail.Mixer_mk2, Detail.Recordtime, Detail.Samplerate });
                }
                if (!(Version < 10))
                {
                    Columns.AddRange(new[] { "sensivity", "volume" });
                    Values.AddRange(new object[] { Detail.Sensivity, Detail.Volume });
                }
            }
            else
            {
                Columns.AddRange(new[] { "emissivity", "recordtime", "samplerate" });
                Values.AddRange(new object[] { Detail.Emissivity, Detail.Recordtime, Detail.Samplerate });
                // Before p48 the server table has single filter and mixer columns holding the mk1
                // values; from p48 the settings for both device generations are stored apart.
                if (BLShared.CurrentVersion < BLShared.ProgramVersions.p48)
                {
                    Columns.AddRange(new[] { "filter", "mixer" });
                    Values.AddRange(new object[] { Detail.Filter_mk1, Detail.Mixer_mk1 });
                }
                else
                {
                    Columns.AddRange(new[] { "filter_mk1", "mixer_mk1", "filter_mk2", "mixer_mk2" });
                    Values.AddRange(new object[] { Detail.Filter_mk1, Detail.Mixer_mk1, Detail.Filter_mk2, Detail.Mixer_mk2 });
                }
                // These are the columns GetGreaseDetail reads back, under the same p52 and
                // LubeExpert version checks.
                if (BLShared.CurrentVersion >= BLShared.ProgramVersions.p52)
                {
                    Columns.AddRange(new[] { "sensivity", "volume", "grease_id", "max_grease_qty", "max_grease_shot" });
                    Values.AddRange(new object[] { Detail.Sensivity, Detail.Volume, Detail.GreaseId, Detail.MaxGreaseQty, Detail.MaxGreaseShot });
                }
                if (BLShared.CurrentVersion >= BLShared.UASVersions.Apply_LubeExpert_Changes_2018January15)
                {
                    Columns.AddRange(new[] { "delay_activated", "grease_qty_before_start", "nb_shot_before_start", "greasegun_id" });
                    Values.AddRange(new object[] { Detail.DelayActivated, Detail.GreaseQtyBeforeStart, Detail.NbShotBeforeStart, Detail.GreaseGunId });
                }
            }

            // Worked count: a server at p52 but below the LubeExpert version writes 4 + 3 + 4 + 5
            // = 16 columns, so the placeholders run from {0} to {15}.
            string[] Places = new string[Columns.Count];
            for (int i = 0; i < Places.Length; i++)
                Places[i] = "{" + i + "}";

            // The last-insert-id query is appended to the same command, so ExecuteScalar returns
            // the new det_id.
            using (IDbCommand Cmd = ParamCommand(Trans, "insert into tbl_mast_categorydetail (" + string.Join(",", Columns) + ") values (" +
                string.Join(",", Places) + ");" + _Database.LastInsertID(""), Values.ToArray()))
            {
                object Id = Cmd.ExecuteScalar();
                // A null or DBNull result leaves DetailID null, and the method then returns false.
                Detail.DetailID = (Id == null || Id == DBNull.Value) ? (int?)null : Convert.ToInt32(Id);
            }
            return Detail.DetailID != null;
        }

        #endregion

        #region Category

        /// <summary>
        /// One category with its detail, or null when the id is not a category.
        /// </summary>
        public MeasurementNode GetCategory(int CategoryID)
        {
            List<MeasurementNode> Found = GetCategories(new string[] { CategoryID.ToString() });
            // Both zero matches and several matches give null.
            if (Found.Count != 1)
                return null;
            // Lubrication settings are added only when GetCategories found a detail row.
            if (Found[0].CategoryDetail != null)
                GetGreaseDetail(Found[0].CategoryDetail, CategoryID);
            return Found[0];
        }

        /// <summary>
        /// Fills the lubrication settings of a server database's detail row; the device database
        /// has no such columns.
        /// </summary>
        private void GetGreaseDetail(CategoryDetail Detail, int CategoryID)
        {
            // Matches SaveCategoryDetail, which writes these columns only on a server database
            // from p52 on; in every other case the lubrication fields are left untouched.
            if (_Database.DbType == DAShared.DbTypes.SQLite || BLShared.CurrentVersion < BLShared.ProgramVersions.p52)
                return;
            bool LubeExpert = BLShared.CurrentVersion >= BLShared.UASVersions.Apply_LubeExpert_Changes_2018January15;
            IDataReader Reader = ExecuteParamReader("select grease_id, max_grease_qty, max_grease_shot" +
                (LubeExpert ? ", delay_activated, grease_qty_before_start, nb_shot_before_start, greasegun_id" : "") +
                " from tbl_mast_categorydetail where node_id={0};", CategoryID);
            try
            {
                // Only the first row is read, and a missing row leaves the fields untouched.
                // DBNull values become null through as, and a null delay flag reads as false.
                if (Reader.Read())
                {
                    Detail.GreaseId = Reader["grease_id"] as int?;
                    Detail.MaxGreaseQty = Reader["max_grease_qty"] as int?;
                    Detail.MaxGreaseShot = Reader["max_grease_shot"] as int?;
                    if (LubeExpert)
                    {
                        Detail.DelayActivated = (Reader["delay_activated"] as bool?) ?? false;
                        Detail.GreaseQtyBeforeStart = Reader["grease_qty_before_start"] as int?;
                        Detail.NbShotBeforeStart = Reader["nb_shot_before_start"] as int?;
                        Detail.GreaseGunId = Reader["greasegun_id"] as int?;
                    }
                }
            }
            finally
            {
                // Closing in finally releases the reader even when a read or a cast throws.
                Reader.Close();
            }
        }

        /// <summary>
        /// The category's alarm level is worked out on first use of MeasurementNode.AlarmLevel, so
        /// WithAlarmLevel needs no extra query here.
        /// </summary>
        public MeasurementNode GetCategory(int CategoryID, bool WithAlarmLevel)
        {
            return GetCategory(CategoryID);
        }

        /// <summary>
        /// The category of this name directly under ParentID, or null.
        /// </summary>
        public MeasurementNode GetCategory(string CategoryName, int ParentID)
        {
            // An id that exists but belongs to a node that is not a category still ends in null
            // through GetCategory(int).
            int? CategoryID = GetNodeID(CategoryName, ParentID);
            return CategoryID.HasValue ? GetCategory(CategoryID.Value) : null;
        }

        /// <summary>
        /// A tree view entry for a category that the loaded tree does not hold.
        /// </summary>
        public Views.TreeView.CategoryView GetCategoryView(MeasurementNode Category)
        {
            // Each call builds a fresh view, which PrepareCategoryView fills from Category.
            Views.TreeView.CategoryView View = new Views.TreeView.CategoryView();
            PrepareCategoryView(View, Category);
            return View;
        }

        #endregion
    }
}
