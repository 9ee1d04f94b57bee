/*
 * Business layer for stored system images, sitting between the image dialog and ImageDataAccess.
 * An instance is bound to one ImageTypes value, and its paging, lookup and file-upload calls are
 * filtered or stamped with that type. The static members cover work that needs no instance: a
 * version upgrade, two cached icons, and saving the navigation pin. InitializeSysImage must run
 * before anything else, because it creates the database objects that every other call reads or
 * writes. DeleteImage also drives the user-facing warnings and the confirmation prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UltraWave_Suite.Base_Classes;
using System.Data;
using System.Reflection;

using System.Windows.Forms;
using System.Resources;
namespace UltraWave_Suite.SystemImage
{
    public class ImageBusinessLogic
    {
        #region Public Enums
        /// <summary>
        /// Decides which buttons frmImages shows: a select button only, or upload and delete
        /// buttons.
        /// </summary>
        public enum ControlMode
        {
            /// <summary>
            /// Used for choosing an image.
            /// </summary>
            SelectImage,
            /// <summary>
            /// Used for uploading and deleting images.
            /// </summary>
            ManageImage
        }
        #endregion
        /// <summary>
        /// The type of image
        /// </summary>
        public enum ImageTypes
        {
            /// <summary>
            /// Default type for the parameterless constructor, and the type given to every image
            /// seeded by InitializeSysImage.
            /// </summary>
            NodeImage,
            /// <summary>
            /// image for navigation objects.
            /// </summary>
            NavigationImage,
            /// <summary>
            /// Images of this type are refused by DeleteImage; the navigation pin is saved with
            /// this type.
            /// </summary>
            DefaultImages
        }

        #region Private objects
        /// <summary>
        /// Supplies the localized titles and texts for the message boxes in DeleteImage, read with
        /// BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SystemImage.SysImageStrings", Assembly.GetExecutingAssembly());
        private ImageDataAccess _DataAccess = new ImageDataAccess();
        /// <summary>
        /// Set only by a constructor; it filters paging and ID lookups and is stamped on images
        /// uploaded from a file.
        /// </summary>
        private ImageTypes _ImageType;
        /// <summary>
        /// Static, so the icon is built once on first access to OverdueMeasureIcon and then shared
        /// by every caller.
        /// </summary>
        private static SysImage _Overdue;
        private static SysImage _EmptyMeasure;
        #endregion
        public ImageBusinessLogic()
        {
            _ImageType = ImageTypes.NodeImage;
        }

        public ImageBusinessLogic(ImageTypes ImageType)
        {
            _ImageType = ImageType;
        }

        /// <summary>
        /// Creates the storage structure first, because the saves that follow need it, then stores
        /// five bundled images as node images. Returns true only when every step succeeds; any
        /// exception is rethrown to the caller.
        /// </summary>
        public bool InitializeSysImage()
        {
            try
            {
                //database operation structure
                _DataAccess.CreateDatabaseObjects();

                //creating default sys image
                SysImage image = null;
                // Each bundled resource is given a fixed name and the NodeImage type before it is
                // saved; the IDs returned by SaveImage are not kept.
                image = new SysImage(Properties.Resources.factory);
                image.ImageName = "factory";
                image.ImageType = ImageTypes.NodeImage;
                SaveImage(image);

                image = new SysImage(Properties.Resources.fanone);
                image.ImageName = "fanone";
                image.ImageType = ImageTypes.NodeImage;
                SaveImage(image);

                image = new SysImage(Properties.Resources.fantwo);
                image.ImageName = "fantwo";
                image.ImageType = ImageTypes.NodeImage;
                SaveImage(image);

                image = new SysImage(Properties.Resources.hpump);
                image.ImageName = "hpump";
                image.ImageType = ImageTypes.NodeImage;
                SaveImage(image);

                image = new SysImage(Properties.Resources.BallBearing);
                image.ImageName = "BallBearing";
                image.ImageType = ImageTypes.NodeImage;
                SaveImage(image);

                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Passes the running version to the data layer, which does the upgrade. Any failure is
        /// rethrown as a GARRALIAException that carries the original message and a location string.
        /// </summary>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {

                ImageDataAccess ImgDataAccess = new ImageDataAccess();
                return ImgDataAccess.VersionUpdate(CurrentVersion);

            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "NarrativeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Created lazily on first read and then reused, so every caller gets the same SysImage
        /// instance.
        /// </summary>
        public static SysImage OverdueMeasureIcon
        {
            get
            {
                if (_Overdue == null)
                {
                    _Overdue = new SysImage(Properties.Resources.overdue);
                }
                return _Overdue;
            }
        }

        public static SysImage EmptyMeasureIcon
        {
            get
            {
                if (_EmptyMeasure == null)
                {
                    _EmptyMeasure = new SysImage(Properties.Resources.empty);
                }
                return _EmptyMeasure;
            }
        }

        /// <summary>
        /// Uses a throwaway default instance only to reach SaveImage. The pin is stored as a
        /// DefaultImages entry, which DeleteImage later refuses to remove. Returns whatever ID the
        /// data layer hands back.
        /// </summary>
        public static int? SaveNavigationPinIcon()
        {
            try
            {
                ImageBusinessLogic bLogic = new ImageBusinessLogic();
                SysImage image = null;
                image = new SysImage(Properties.Resources.nav_pin);
                image.ImageType = ImageTypes.DefaultImages;
                return bLogic.SaveImage(image);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns one page of images of this instance's type; frmImages passes its scrollbar
        /// value, which starts at 0.
        /// </summary>
        public List<SysImage> RetrieveSystemImages(int Page)
        {
            return _DataAccess.GetImagesList(_ImageType, Page);
        }

        /// <summary>
        /// frmImages uses this count as the maximum of its page scrollbar.
        /// </summary>
        public int RetrievePageCount()
        {
            return _DataAccess.GetPageCount(_ImageType);
        }

        public void ClearBrowserList()
        {
            _DataAccess.ClearBrowserList();
        }

        public void ClearImageCache()
        {
            _DataAccess.ClearImageCache();
        }

        /// <summary>
        /// Wraps the single bound type in a list so the same multi-type query as
        /// GetNodeImageAttachWithNode can be used.
        /// </summary>
        public List<SysImage> RetrieveSystemImages(List<string> ImageIDs)
        {
            List<ImageTypes> ImageTypes = new List<ImageTypes>();
            ImageTypes.Add(_ImageType);
            return _DataAccess.GetImagesList(ImageTypes, ImageIDs);
        }

        /// <summary>
        /// Builds the image from the file, marks it with this instance's type, and writes the ID
        /// returned by the save back onto the object before returning it.
        /// </summary>
        public SysImage SaveImage(string FilePath)
        {
            SysImage im = new SysImage(FilePath);
            im.ImageType = _ImageType;
            im.ImageID = _DataAccess.SaveImage(im);
            return im;
        }
        /// <summary>
        /// Save the given image. 
        /// </summary>
        public int? SaveImage(SysImage Image)
        {
            return _DataAccess.SaveImage(Image);
        }

        public int? SaveImage(SysImage Image, IDbTransaction Trans)
        {
            return _DataAccess.SaveImage(Image, Trans);
        }

        /// <summary>
        /// Runs three checks in order, and each refusal returns false without deleting. Default
        /// images are rejected, then images still referenced elsewhere, then the user must confirm;
        /// only a Yes answer reaches the data layer. The returned value tells frmImages whether to
        /// remove the list item.
        /// </summary>
        public bool DeleteImage(int ImageID)
        {
            if (_DataAccess.GetImage(ImageID).ImageType == ImageTypes.DefaultImages)
            {
                MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture), _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (_DataAccess.IsImageReferenced(ImageID))
            {
                // The resource text holds a literal backslash-n sequence, which is turned into
                // real line breaks before display.
                MessageBox.Show(_ResManager.GetString("String4", BLShared.CurrentUICulture).Replace(@"\n", "\n"), _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (MessageBox.Show(_ResManager.GetString("String3", BLShared.CurrentUICulture), _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return _DataAccess.DeleteImage(ImageID);
            }
            return false;
        }

        public SysImage RetrieveImage(int ImageID)
        {
            return _DataAccess.GetImage(ImageID);
        }

        public List<SysImage> RetrieveNodeImagesAttachWithNode(int NodeID)
        {
            return _DataAccess.GetNodeImagesAttachWithNode(NodeID);
        }

        /// <summary>
        /// Works on relation rows already in memory rather than querying them. For example, with
        /// the rows (node 5, relation 9, image 3), (node 5, relation 2, image 7) and (node 6,
        /// relation 4, image 8), NodeID 5 yields the ID strings "7" and "3", ordered by relation
        /// ID.
        /// </summary>
        public List<SysImage> GetNodeImageAttachWithNode(int NodeID, List<NodeImageRel> AllNodeImages)
        {
            List<string> ImageIDs = new List<string>();
            ImageIDs = AllNodeImages.FindAll(n => n.NodeID == NodeID).OrderBy(n => n.NodeImageID).Select(n => n.ImageID.ToString()).ToList<string>();

            List<ImageTypes> Types = new List<ImageTypes>();
            // Accepts both node images and default images whatever type this instance is bound to,
            // so the navigation pin can also be returned.
            Types.Add(ImageTypes.NodeImage);
            Types.Add(ImageTypes.DefaultImages);

            return _DataAccess.GetImagesList(Types, ImageIDs);
        }

        public SysImage RetrieveNavigationImageAttachWithNode(int NodeID)
        {
            return _DataAccess.GetNavigationImageAttachWithNode(NodeID);
        }
        
        /// <summary>
        /// Same lookup as the overload above, but resolved against a relation list the caller
        /// already holds.
        /// </summary>
        public SysImage RetrieveNavigationImageAttachWithNode(int NodeID, List<NodeImageRel> AllNavImageRel)
        {
            return _DataAccess.GetNavigationImageAttachWithNode(NodeID, AllNavImageRel);
        }
    }
}
