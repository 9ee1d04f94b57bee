/*
 * Stores system images (icons and navigation pictures) in tbl_mast_sysimages and hands them to the
 * program through static state shared by every instance. _ImageStore caches SysImage objects by
 * id, iconIds and navimageIds hold each kind's ids in ascending order, and browserList holds the
 * current browser page. Single-image, id-list and save paths go through FindImage and AddImage, so
 * the database is read only on a cache miss. Paging loads an id list once, slices one page of ids
 * and reads only those rows into browserList. ClearBrowserList releases a page's images, and
 * ClearImageCache resets everything so the id lists reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using UltraWave_Suite.Database;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using System.Drawing;

namespace UltraWave_Suite.SystemImage
{
    public class ImageDataAccess : DataAccess
    {
        /// <summary>
        /// Cache of images already read or saved. It is static, so every instance sees the same
        /// entries. AddImage keeps at most one entry per ImageID, and only DeleteImage (through
        /// RemoveImage) and ClearImageCache take entries out.
        /// </summary>
        static List<SysImage> _ImageStore = new List<SysImage>();
        #region Fields

        static bool _AllNodeIconsIn = false;
        static bool _AllNaviImagesIn = false;
        /// <summary>
        /// Page sizes for the image browser: an icon page holds 100 ids and a navigation-image page
        /// holds 10. GetPageCount, GetIconList and GetNavigationImageList all compute their offsets
        /// from these two values.
        /// </summary>
        static int iconPageSize = 100;
        static int navimagePageSize = 10;
        /// <summary>
        /// Ids are kept as strings in ascending img_id order. This lets a page be taken as one
        /// contiguous GetRange slice and joined straight into an SQL IN list. iconIds covers both
        /// NodeImage and DefaultImages rows.
        /// </summary>
        static List<string> iconIds = new List<string>();
        static List<string> navimageIds = new List<string>();
        /// <summary>
        /// Set once the matching id list has been read from the database. Until then, the first
        /// page count or page request triggers the load. ClearImageCache sets both back to false to
        /// force a reload.
        /// </summary>
        static bool iconIdsLoaded = false;
        static bool navimageIdsLoaded = false;

        /// <summary>
        /// One list reused for every page request. GetBrowserList appends to it and returns this
        /// same instance, so all callers share it, and it must be cleared before the next page is
        /// added.
        /// </summary>
        static List<SysImage> browserList = new List<SysImage>();

        #endregion



        string CreateSysImage()
        {
            // Drops the table and the sequence first, so running this script on an existing
            // database deletes every stored image. The drop and create statements are returned as
            // one string for a single ExecuteSQL call.
            string DropSQL = "DROP TABLE IF EXISTS tbl_mast_sysimages;" +
                             "DROP SEQUENCE IF EXISTS seq_sysimages;";
            // The sequence supplies img_id through the column default. That is why SaveImage
            // inserts only type, data and name, then reads the new id back with LastInsertID.
            string CreateSQL = "CREATE SEQUENCE seq_sysimages" +
                               "   INCREMENT 1" +
                               "  MINVALUE 1" +
                               "  MAXVALUE 9223372036854775807" +
                               "  START 1" +
                               "  CACHE 1;" +
                               "ALTER TABLE seq_sysimages OWNER TO postgres;" +
                               "CREATE TABLE tbl_mast_sysimages (" +
                               "img_id integer NOT NULL DEFAULT nextval('seq_sysimages'::regclass)," +
                               "  img_type smallint NOT NULL," +
                               "  img_data bytea NOT NULL," +
                               " uid uuid," +
                               " active boolean DEFAULT true," +
                               "img_name character varying NOT NULL DEFAULT ''::character varying, " +
                               "CONSTRAINT pk_sysimages PRIMARY KEY (img_id))" +
                               "WITH (OIDS=FALSE);" +
                               "ALTER TABLE tbl_mast_sysimages OWNER TO postgres;";
            return DropSQL + CreateSQL;
        }

        public string Add_ImageName_Column_To_SysImage_2010Oct01()
        {
            IDataReader DR = null;
            try
            {
                string SQL = string.Empty;
                bool ColumnFound = false;

                // Looks up the column in information_schema for the current session schema. Any
                // returned row means img_name already exists.
                DR = ExecuteReader("SELECT column_name FROM information_schema.columns where " +
                                   "table_schema='" + DAShared.SessionSchema + "' and " +
                                   "table_name='tbl_mast_sysimages' and " +
                                   "column_name='img_name';");

                if (DR.Read())
                { ColumnFound = true; }
                DR.Close();

                // Returns the ALTER statement only when the column is missing and an empty string
                // otherwise. This method does not run the statement itself; VersionUpdate does, so
                // repeating the upgrade adds nothing.
                if (!ColumnFound)
                { SQL = "ALTER TABLE tbl_mast_sysimages ADD COLUMN img_name character varying;"; }
                return SQL;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorDataAccess", "Add_Sensor_Parameter_Columns_2009Oct27()");
            }
            finally
            {
                if (DR != null)
                { DR.Close(); }
            }
        }



        public bool CreateDatabaseObjects()
        {
            try
            {
                // Runs the drop-and-create script from CreateSysImage. Any failure propagates to
                // the caller, so true is the only value ever returned.
                string SQL = CreateSysImage();
                ExecuteSQL(SQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // Only the Add_ImageName_Column_To_SysImage_2010Oct01 version has work here. For
                // any other version, or when that step returns an empty string because the column
                // exists, nothing runs and false is returned.
                bool returnVal = false;
                string SQL = string.Empty;

                if (CurrentVersion == BLShared.UASVersions.Add_ImageName_Column_To_SysImage_2010Oct01) { SQL = Add_ImageName_Column_To_SysImage_2010Oct01(); }


                if (SQL != string.Empty)
                {
                    AttachAndExecuteSQL(SQL);
                    returnVal = true;
                }

                return returnVal;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "ImageDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #region SystemImages
        /// <summary>
        /// Find Image of Id of param ImageID.
        /// </summary>
        private SysImage FindImage(int ImageID)
        {
            // Linear search over the cache. Returns null when no cached image has this id.
            return _ImageStore.Find(delegate(SysImage Img) { return Img.ImageID == ImageID; });
        }

        /// <summary>
        /// Add Image into ImageStore.
        /// </summary>
        /// <param name="CurrentImage">Image to be Add.</param>
        private void AddImage(SysImage CurrentImage)
        {
            // Skips an image whose id is already cached. The first object stored for an id stays
            // in place, and a later object with the same id is not kept.
            if ((FindImage(Convert.ToInt32(CurrentImage.ImageID))) == null)
            {
                _ImageStore.Add(CurrentImage);
            }
        }

        /// <summary>
        /// Remove Image from ImageStore.
        /// </summary>
        /// <param name="ImageID">Id of Image to be Remove.</param>
        private void RemoveImage(int ImageID)
        {
            SysImage CurrentImage = FindImage(ImageID);
            if (CurrentImage != null)
            {
                _ImageStore.Remove(CurrentImage);
            }
        }

        /// <summary>
        /// Save Image into DataBase.
        /// </summary>
        /// <param name="CurrentImage">Instance of SysImage.</param>
        /// <returns>ImageID as int, if inserted Sucessfully.</returns>
        public int? SaveImage(SysImage CurrentImage)
        {
            // The insert is followed by the provider's last-insert-id statement. The reader's
            // first row therefore carries the img_id that the sequence produced for the new row.
            int? ImageId = null;
            IDataReader DR = null;

            IDbCommand Cmd = _Database.GetCommand();
            Cmd.CommandText = "Insert into tbl_mast_sysimages (img_type, img_data, img_name) values (" +
                                _Database.FormatParameterName("img_type") +
                                "," + _Database.FormatParameterName("img_data") +
                                "," + _Database.FormatParameterName("img_name") +
                                ");" + _Database.LastInsertID("");
            Cmd.Connection = _Database.GetConnection();
            // Opens the shared connection for this call only. The finally block closes it again,
            // whether the insert succeeds or throws.
            _Database.OpenConnection();
            try
            {
                IDataParameter ParamImgType = _Database.GetParameter();
                ParamImgType.ParameterName = _Database.FormatParameterName("img_type");
                // ImageType is stored as its enum hash code. The read paths cast the stored number
                // back to ImageTypes, so these two conversions must stay in agreement.
                ParamImgType.Value = CurrentImage.ImageType.GetHashCode();

                IDataParameter ParamImgData = _Database.GetParameter();
                ParamImgData.ParameterName = _Database.FormatParameterName("img_data");
                ParamImgData.Value = CurrentImage.ImageData;

                IDataParameter ParamImgName = _Database.GetParameter();
                ParamImgName.ParameterName = _Database.FormatParameterName("img_name");
                ParamImgName.Value = CurrentImage.ImageName;

                Cmd.Parameters.Add(ParamImgType);
                Cmd.Parameters.Add(ParamImgData);
                Cmd.Parameters.Add(ParamImgName);

                DR = Cmd.ExecuteReader();

                // When the reader returns no row, the id stays null. Nothing is cached, the id
                // lists are left alone, and null is returned.
                if (DR.Read())
                {
                    ImageId = Convert.ToInt32(DR[0].ToString());
                }
                DR.Close();

                if (ImageId != null)
                {
                    CurrentImage.ImageID = ImageId;
                    AddImage(CurrentImage);

                    // Keeps the paging id lists in step with the table. Navigation images go to
                    // navimageIds and every other type to iconIds. Ids are appended at the end,
                    // and the sequence only rises, so the lists stay in ascending order.
                    if (CurrentImage.ImageType == ImageBusinessLogic.ImageTypes.NavigationImage) { navimageIds.Insert(navimageIds.Count, ImageId.ToString()); }
                    else { iconIds.Insert(iconIds.Count, ImageId.ToString()); }
                }

                return ImageId;

            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Save System Image into the Database", ex);
            }
            finally
            {
                if (DR != null)
                {
                    DR.Close();
                }
                _Database.CloseConnection();
            }
        }


        public int? SaveImage(SysImage CurrentImage, IDbTransaction Trans)
        {
            // Same insert as the overload above, but the command runs inside the caller's
            // transaction. The connection is neither opened nor closed here, and unlike that
            // overload, iconIds and navimageIds are not updated.
            int? ImageId = null;
            IDataReader DR = null;

            IDbCommand Cmd = _Database.GetCommand();
            Cmd.CommandText = "Insert into tbl_mast_sysimages (img_type, img_data, img_name) values (" +
                                _Database.FormatParameterName("img_type") +
                                "," + _Database.FormatParameterName("img_data") +
                                "," + _Database.FormatParameterName("img_name") +
                                ");" + _Database.LastInsertID("");
            Cmd.Connection = _Database.GetConnection();
            Cmd.Transaction = Trans;

            try
            {
                IDataParameter ParamImgType = _Database.GetParameter();
                ParamImgType.ParameterName = _Database.FormatParameterName("img_type");
                ParamImgType.Value = CurrentImage.ImageType.GetHashCode();

                IDataParameter ParamImgData = _Database.GetParameter();
                ParamImgData.ParameterName = _Database.FormatParameterName("img_data");
                ParamImgData.Value = CurrentImage.ImageData;

                IDataParameter ParamImgName = _Database.GetParameter();
                ParamImgName.ParameterName = _Database.FormatParameterName("img_name");
                ParamImgName.Value = CurrentImage.ImageName;

                Cmd.Parameters.Add(ParamImgType);
                Cmd.Parameters.Add(ParamImgData);
                Cmd.Parameters.Add(ParamImgName);

                DR = Cmd.ExecuteReader();

                if (DR.Read())
                {
                    ImageId = Convert.ToInt32(DR[0].ToString());
                }
                DR.Close();

                if (ImageId != null)
                {
                    CurrentImage.ImageID = ImageId;
                    AddImage(CurrentImage);
                }

                return ImageId;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Save System Image into the Database", ex);
            }
            finally
            {
                if (DR != null)
                {
                    DR.Close();
                }
            }
        }


        /// <summary>
        /// Check wheter the Image is already attach to any node or not.
        /// </summary>
        /// <param name="ImageID">Id of Image for which want to check.</param>
        /// <returns>True if image is atatched to any node else returns false.</returns>
        public bool IsImageReferenced(int ImageID)
        {
            bool Flag = false;
            IDataReader DR = null;
            // Any row in tbl_mast_nodeimages with this img_id means the image is attached to some
            // node. Only the first row is read.
            string Sql = "select ni_id from tbl_mast_nodeimages where img_id=" + ImageID.ToString() + ";";
            try
            {
                DR = ExecuteReader(Sql);
                if (DR.Read()) { Flag = true; }
                DR.Close();
                return Flag;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Delete the System Images from the Database", ex);
            }
            finally
            {
                if (DR != null)
                {
                    DR.Close();
                }
            }
        }

        /// <summary>
        /// Delete the Image from DataBase.
        /// </summary>
        /// <param name="ImageID">Id of Image to be Delete.</param>
        /// <returns>True, if Image is delete sucessfully.</returns>
        public bool DeleteImage(int ImageID)
        {
            // Deletes the row without consulting IsImageReferenced. It then removes the id from
            // both id lists and from the cache. List.Remove does nothing for an absent id, so the
            // image's type need not be known.
            string Sql = "Delete from tbl_mast_sysimages where img_id=" + ImageID.ToString() + ";";
            try
            {
                AttachAndExecuteSQL(Sql);
                navimageIds.Remove(ImageID.ToString());
                iconIds.Remove(ImageID.ToString());
                RemoveImage(ImageID);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Delete the System Images from the Database", ex);
            }
        }

        /// <summary>
        /// Get the ID's of Node-Icons.
        /// </summary>
        private void GetIconIds()
        {
            IDataReader DR = null;
            string Sql = string.Empty;

            // NodeImage and DefaultImages rows are both treated as icons. Ordering by img_id
            // produces the ascending order that the page slices rely on.
            Sql = "Select img_id from tbl_mast_sysimages where img_type in (" + ImageBusinessLogic.ImageTypes.NodeImage.GetHashCode() + "," + ImageBusinessLogic.ImageTypes.DefaultImages.GetHashCode() + ") order by img_id";

            DR = this.ExecuteReader(Sql);
            while (DR.Read())
            {
                // Appends to iconIds without clearing it first, so the list must be empty when
                // this runs. ClearImageCache empties the list together with resetting its loaded
                // flag.
                iconIds.Add(DR["img_id"].ToString());
            }
            DR.Close();

            iconIdsLoaded = true;
        }

        /// <summary>
        /// Get the ID's of Navigation-Images.
        /// </summary>
        private void GetNavigationImageIds()
        {
            IDataReader DR = null;
            string Sql = string.Empty;

            // Same as GetIconIds, but selects navigation images only and fills navimageIds.
            Sql = "Select img_id from tbl_mast_sysimages where img_type=" + ImageBusinessLogic.ImageTypes.NavigationImage.GetHashCode() + " order by img_id";
            DR = this.ExecuteReader(Sql);
            while (DR.Read())
            {
                navimageIds.Add(DR["img_id"].ToString());
            }
            DR.Close();
            navimageIdsLoaded = true;
        }

        /// <summary>
        /// Get the Number of Pages required to view the Image of the Specified Type.
        /// </summary>
        /// <param name="ImageType">Type of ImaGe for which to know the PageCount.</param>
        /// <returns>System.Int32. 0 is returns if No image availble.</returns>
        public int GetPageCount(ImageBusinessLogic.ImageTypes ImageType)
        {
            // Returns the highest zero-based page index, not a number of pages. For example, 250
            // icons give Ceiling(250 / 100) - 1 = 2, so pages 0 to 2 exist. The result is 0 both
            // for a single page and for no images at all.
            int PageCount = 0;

            if (ImageType == ImageBusinessLogic.ImageTypes.NodeImage)
            {
                if (!iconIdsLoaded) { GetIconIds(); }
                if (iconIds.Count > 0)
                {
                    PageCount = (int)(Math.Ceiling((double)iconIds.Count / (double)iconPageSize) - 1);
                }
            }
            else
            {
                // Every type other than NodeImage, DefaultImages included, is measured against
                // navimageIds and its page size of 10.
                if (!navimageIdsLoaded) { GetNavigationImageIds(); }
                if (navimageIds.Count > 0)
                {
                    PageCount = (int)(Math.Ceiling((double)navimageIds.Count / (double)navimagePageSize) - 1);
                }
            }

            return PageCount;
        }



        /// <summary>
        /// Get the List of Node-Icon present on Specified Page.
        /// </summary>
        /// <param name="Page">Page View for which to get the List.</param>
        /// <returns>List of Node-Icons.</returns>
        List<SysImage> GetIconList(int Page)
        {

            if (!iconIdsLoaded) { GetIconIds(); }

            //Figuring out number of icons to get.
            int iconCount = 0;
            // Worked example with 250 icons: page 2 gives 200 + 100 > 250, so iconCount = 250 -
            // 200 = 50 and the slice covers indexes 200 to 249. Page 1 takes the full 100. A page
            // past the last one makes the count negative, and GetRange throws.
            if (((Page) * iconPageSize) + iconPageSize > iconIds.Count)
            {
                iconCount = iconIds.Count - (Page * iconPageSize);
            }
            else
            {
                iconCount = iconPageSize;
            }

            //Getting and Returning Node-Icons.
            List<string> IconIds = iconIds.GetRange(Page * iconPageSize, iconCount);
            // The returned list is the shared browserList. GetImagesList clears it beforehand and
            // returns it afterwards.
            return GetBrowserList(IconIds, ImageBusinessLogic.ImageTypes.NodeImage);
        }

        /// <summary>
        /// Get the List of Navigation-Image present on Specified Page.
        /// </summary>
        /// <param name="Page">Page View for which to get the List.</param>
        /// <returns>List of Navigation-Image.</returns>
        List<SysImage> GetNavigationImageList(int Page)
        {

            if (!navimageIdsLoaded) { GetNavigationImageIds(); }

            //Figuring out number of images to get.
            int navimageCount = 0;
            // Same arithmetic with pages of 10. With 23 ids, page 2 gives 20 + 10 > 23, so 3 ids
            // are taken starting at index 20.
            if (((Page) * navimagePageSize) + navimagePageSize > navimageIds.Count)
            {
                navimageCount = navimageIds.Count - (Page * navimagePageSize);
            }
            else
            {
                navimageCount = navimagePageSize;
            }
            List<string> navimgIds = navimageIds.GetRange(Page * navimagePageSize, navimageCount);

            return GetBrowserList(navimgIds, ImageBusinessLogic.ImageTypes.NavigationImage);
        }


        /// <summary>
        /// To get the list of images for the given requried Ids.
        /// </summary>
        List<SysImage> GetBrowserList(List<string> Ids, ImageBusinessLogic.ImageTypes type)
        {
            IDataReader DR = null;
            string Sql = string.Empty;

            // With an empty id list, nothing is queried and browserList is returned unchanged.
            if (Ids.Count > 0)
            {
                //Query for the IDS ordered by so that getting the record in the order.
                Sql = "Select img_id, img_type, img_data, img_name from tbl_mast_sysimages where img_id in (" + string.Join(",", Ids.ToArray()) + ") order by img_id;";

                // Rows come back ordered by img_id, which matches the ascending order of the id
                // slice. Images read here go into browserList only, not into _ImageStore.
                DR = this.ExecuteReader(Sql);
                while (DR.Read())
                {
                    // The byte[] constructor builds both the display Image and the original Image
                    // from img_data.
                    SysImage CurrentImage = new SysImage((byte[])DR["img_data"]);
                    CurrentImage.ImageID = Convert.ToInt32(DR["img_id"].ToString());
                    CurrentImage.ImageType = (ImageBusinessLogic.ImageTypes)Convert.ToInt32(DR["img_type"].ToString());
                    CurrentImage.ImageName = DR["img_name"].ToString();
                    browserList.Add(CurrentImage);
                }
                DR.Close();
            }
            return browserList;
        }


        /// <summary>
        /// Method used to Clear the BrowserList so that icons and images used does note
        /// take unncessary memory (Recover memory).
        /// </summary>
        public void ClearBrowserList()
        {
            // Disposes both Image objects of every entry before emptying the list. Any caller
            // still holding the previous page's list, or its SysImage objects, must stop using
            // their images. Setting ImageData to null does not rebuild images, because the setter
            // skips null.
            for (int i = 0; i < browserList.Count; i++)
            {
                browserList[i].SystemImage.Dispose();
                browserList[i].OriginalSystemImage.Dispose();
                browserList[i].ImageData = null;
            }

            browserList.Clear();
            GC.Collect();
        }

        public void ClearImageCache()
        {
            // Resets every static cache and both loaded flags, so the id lists are read again from
            // the database on the next page request. Unlike ClearBrowserList, this does not
            // dispose the browser images before dropping them.
            _ImageStore.Clear();
            _AllNodeIconsIn = false;
            _AllNaviImagesIn = false;

            iconIds.Clear();
            navimageIds.Clear();
            iconIdsLoaded = false;
            navimageIdsLoaded = false;

            browserList.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Get the List of Image.
        /// </summary>
        /// <param name="ImageType">Type of Image Required.</param>
        /// <param name="Page">Page View for which to get the List.</param>
        /// <returns>List of Image.</returns>
        public List<SysImage> GetImagesList(ImageBusinessLogic.ImageTypes ImageType, int Page)
        {
            // Clears first, which disposes the previous page's images, because the helpers below
            // append to browserList. A type other than NodeImage or NavigationImage loads nothing
            // and returns the emptied list.
            ClearBrowserList();

            if (ImageType == ImageBusinessLogic.ImageTypes.NodeImage)
            {
                GetIconList(Page);
            }
            else if(ImageType == ImageBusinessLogic.ImageTypes.NavigationImage)
            {
                 GetNavigationImageList(Page);
            }
            return browserList;
        }


        /// <summary>
        /// Used to Get the List of Images mentioned in the Image Id List.
        /// </summary>
        /// <param name="ImageTypes">Type of the Images required.</param>
        /// <param name="ImageIDs">List of Image Id to be return.</param>
        /// <returns>List of Image mentioned in the ImageIDS List.</returns>
        public List<SysImage> GetImagesList(List<ImageBusinessLogic.ImageTypes> ImageTypes, List<string> ImageIDs)
        {
            List<SysImage> ImageList = new List<SysImage>();
            List<string> NotAvailableInStore = new List<string>();
            string SQL = string.Empty;

            #region Getting Images from _ImageStore.
            // An id is served from the cache only when the cached image has one of the requested
            // types; otherwise it goes to the database query. Convert.ToInt32 throws on an id that
            // is not a number.
            for (int i = 0; i < ImageIDs.Count; i++)
            {
                SysImage CurrentImage = FindImage(Convert.ToInt32(ImageIDs[i]));
                if (CurrentImage != null && ImageTypes.Contains(CurrentImage.ImageType)) { ImageList.Add(CurrentImage); }
                else { NotAvailableInStore.Add(ImageIDs[i]); }
            }
            #endregion


            #region Getting rest Images from Database
            // The query filters on both type and id, so ids that do not exist or have another type
            // are simply missing from the result. Cached images come first in request order,
            // followed by database images in img_id order.
            if (NotAvailableInStore.Count > 0)
            {
                List<string> ImgList = new List<string>();

                for (int i = 0; i < ImageTypes.Count; i++)
                {
                    ImgList.Add(ImageTypes[i].GetHashCode().ToString());
                }

                string ImageIds = string.Join(",", NotAvailableInStore.ToArray());
                string ImageTypeString = string.Join(",", ImgList.ToArray());

                SQL = string.Format("Select img_id, img_type, img_data,img_name from tbl_mast_sysimages where img_type in ({0}) and img_id in ({1}) order by img_id;", ImageTypeString, ImageIds);

                IDbCommand Cmd = _Database.GetCommand();
                Cmd.CommandText = SQL;
                Cmd.Connection = _Database.GetConnection();
                // Opens the shared connection for this query; the finally block closes it even if
                // reading fails.
                _Database.OpenConnection();
                try
                {
                    IDataReader DR = Cmd.ExecuteReader();
                    while (DR.Read())
                    {
                        SysImage CurrentImage = new SysImage((byte[])DR["img_data"]);
                        CurrentImage.ImageID = Convert.ToInt32(DR["img_id"].ToString());
                        CurrentImage.ImageType = (ImageBusinessLogic.ImageTypes)Convert.ToInt32(DR["img_type"].ToString());
                        CurrentImage.ImageName = DR["img_name"].ToString();
                        ImageList.Add(CurrentImage);

                        // Each image read here is also cached, so the next request for the same id
                        // skips the database.
                        AddImage(CurrentImage);
                    }
                    DR.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Occured while trying to Browse System Images from the Database", ex);
                }
                finally
                {
                    _Database.CloseConnection();
                }
            }
            #endregion

            return ImageList;
        }


        /// <summary>
        /// Get the Image (Node image or Default image).  Attached to the Node.
        /// </summary>
        /// <param name="NodeID">Id of the Node for which to get Icon.</param>
        /// <returns>List of SysImage</returns>
        public List<SysImage> GetNodeImagesAttachWithNode(int NodeID)
        {
            List<SysImage> ImageList = new List<SysImage>();
            IDataReader DR = null;
            List<string> ImageIds = new List<string>();

            // Reads every image id attached to the node, whatever its type. GetImagesList then
            // keeps only the NodeImage and DefaultImages entries.
            string SQL = "select img_id from tbl_mast_nodeimages where node_id={0};";
            SQL = string.Format(SQL, NodeID);

            try
            {
                DR = ExecuteReader(SQL);
                while (DR.Read())
                {
                    ImageIds.Add(DR["img_id"].ToString());
                }
                DR.Close();

                // When the node has no attachments, an empty list is returned without a second
                // query.
                if (ImageIds.Count > 0)
                {
                    List<ImageBusinessLogic.ImageTypes> ImageTypes = new List<ImageBusinessLogic.ImageTypes>();
                    ImageTypes.Add(ImageBusinessLogic.ImageTypes.NodeImage);
                    ImageTypes.Add(ImageBusinessLogic.ImageTypes.DefaultImages);

                    ImageList = GetImagesList(ImageTypes, ImageIds);
                }

                return ImageList;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Browse System Images from the Database", ex);
            }
            finally
            {
                if (DR != null)
                {
                    DR.Close();
                }
            }
        }


        /// <summary>
        /// Get the Navigation Image attach to the Node.
        /// </summary>
        /// <param name="NodeID">Id of the Node for which to get Navigation image.</param>
        /// <returns>SysImage</returns>
        public SysImage GetNavigationImageAttachWithNode(int NodeID)
        {
            SysImage NavImage = null;
            IDataReader DR = null;
            List<string> ImageIds = new List<string>();

            string SQL = "select img_id from tbl_mast_nodeimages where node_id={0};";
            SQL = string.Format(SQL, NodeID);

            try
            {
                DR = ExecuteReader(SQL);
                while (DR.Read())
                {
                    ImageIds.Add(DR["img_id"].ToString());
                }
                DR.Close();

                // Of the node's attached images, only NavigationImage ones are kept. The first in
                // GetImagesList order is returned: a cached one if any exists, otherwise the
                // lowest img_id from the database. Null means the node has none.
                if (ImageIds.Count > 0)
                {
                    List<ImageBusinessLogic.ImageTypes> ImageTypes = new List<ImageBusinessLogic.ImageTypes>();
                    ImageTypes.Add(ImageBusinessLogic.ImageTypes.NavigationImage);
                    List<SysImage> ImageList = GetImagesList(ImageTypes, ImageIds);
                    if (ImageList.Count > 0) { NavImage = ImageList[0]; }
                }
                return NavImage;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Browse System Images from the Database", ex);
            }
            finally
            {
                if (DR != null)
                {
                    DR.Close();
                }
            }
        }

        /// <summary>
        /// Get the Navigation Image attach to the Node.
        /// </summary>
        /// <param name="NodeID">Id of the Node for which to get Navigation image.</param>
        /// <returns>SysImage</returns>
        public SysImage GetNavigationImageAttachWithNode(int NodeID,List<NodeImageRel> AllNavImageRel)
        {
            SysImage NavImage = null;
            IDataReader DR = null;
            List<string> ImageIds = new List<string>();

           

            try
            {
                // Takes the node's image ids from the relations passed in instead of querying
                // tbl_mast_nodeimages. An empty list, or one with no entry for this node, yields
                // null. Otherwise the result follows the same rules as the overload above.
                ImageIds = AllNavImageRel.FindAll(delegate(NodeImageRel n) { return n.NodeID == NodeID; }).Select(n => n.ImageID.ToString()).ToList();

                if (ImageIds.Count > 0)
                {
                    List<ImageBusinessLogic.ImageTypes> ImageTypes = new List<ImageBusinessLogic.ImageTypes>();
                    ImageTypes.Add(ImageBusinessLogic.ImageTypes.NavigationImage);
                    List<SysImage> ImageList = GetImagesList(ImageTypes, ImageIds);
                    if (ImageList.Count > 0) { NavImage = ImageList[0]; }
                }
                return NavImage;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Browse System Images from the Database", ex);
            }
            finally
            {
                if (DR != null)
                {
                    DR.Close();
                }
            }
        }


        /// <summary>
        /// Used to Get the Image of Perticular Id.
        /// </summary>
        public SysImage GetImage(int ImageID)
        {
            SysImage Image = null;

            #region Getting Images from _ImageStore.
            // Cache first. On a miss, the row is read and cached, and null is returned when no row
            // has this id. Unlike GetImagesList, no type filter applies here.
            Image = FindImage(ImageID);
            #endregion


            #region If the image is not available in _ImageStore, then get from Database.
            if (Image == null)
            {
                string SQL = string.Format("Select img_id,img_data,img_type,img_name from tbl_mast_sysimages where img_id={0};", ImageID);

                IDataReader DR = null;
                try
                {
                    DR = ExecuteReader(SQL);
                    if (DR.Read())
                    {
                        Image = new SysImage((byte[])DR["img_data"]);
                        Image.ImageID = Convert.ToInt32(DR["img_id"].ToString());
                        Image.ImageType = (ImageBusinessLogic.ImageTypes)Convert.ToInt32(DR["img_type"].ToString());
                        Image.ImageName = DR["img_name"].ToString();

                        AddImage(Image);
                    }
                    DR.Close();

                }
                catch (Exception ex)
                {
                    throw new Exception("Error Occured while trying to Read a Perticular System Image from the Database", ex);
                }
                finally
                {
                    if (DR != null)
                    {
                        DR.Close();
                    }
                }
            }
            #endregion

            return Image;
        }
        #endregion
    }
}
