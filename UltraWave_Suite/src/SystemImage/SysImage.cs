/*
 * Wraps one stored image: its raw bytes in _ImageData plus two Image objects built from them by
 * BLShared, a display image and an original. The byte[] constructor, the copy constructor and the
 * ImageData setter all rebuild both images from bytes. The file constructor loads the file once
 * and uses that same object for both. ImageName, ImageFormat and Size derive display text from the
 * name, type, id and bytes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinListView;
using System.IO;
using System.Drawing.Design;
using UltraWave_Suite.Base_Classes;


namespace UltraWave_Suite.SystemImage
{
    public class SysImage : Persistency.Model.DatabaseItem
    {
        private int? _ImageID = null;
        private Image _Image;
        private Image _OriginalImage;
        private byte[] _ImageData;
        private string _ImageName = string.Empty;
        private ImageBusinessLogic.ImageTypes _ImageType = ImageBusinessLogic.ImageTypes.DefaultImages;


        public SysImage(SysImage image)
        {
            _ImageID = image.ImageID;
            _ImageName = image.ImageName;
            // Copies the byte array instead of sharing it and builds the images from that copy.
            // ImageID, name and type are taken over from the source as they are.
            _ImageData = new byte[image.ImageData.Length];

            Array.Copy(image.ImageData, _ImageData, image.ImageData.Length);

            _Image = BLShared.GetImage(_ImageData);
            _OriginalImage = BLShared.GetOriginalImage(_ImageData);
            _ImageType = image.ImageType;
        }


        public SysImage()
        {
            // Leaves _ImageData and both images null, so Size and ImageFormat can only be used
            // after ImageData is set.
            _Image = null;
            _OriginalImage = null;
        }

        public SysImage(string FilePath)
        {
            _ImageName = Path.GetFileName(FilePath);
            _Image = Image.FromFile(FilePath);
            // Both image properties point at the same Image object here.
            _OriginalImage = _Image;
            _ImageData = BLShared.GetImageData(FilePath);
        }

        public SysImage(byte[] ImageData)
        {
            _ImageData = ImageData;
            _Image = BLShared.GetImage(ImageData);
            _OriginalImage = BLShared.GetOriginalImage(ImageData);
        }


        #region Properties
        public int? ImageID
        {
            get { return _ImageID; }
            set { _ImageID = value; }
        }

        public string ImageName
        {
            get 
            {
                // An empty name is replaced on read, never stored. Id 7 gives "Icon_7" for
                // DefaultImages or NodeImage and "Pic_7" for any other type. With no id yet, the
                // result is just "Icon_" or "Pic_".
                string name = _ImageName; 
                
                //For the images which are not Persisted or Inserted newly.
                if (_ImageName == string.Empty)
                {
                    if (_ImageType == ImageBusinessLogic.ImageTypes.DefaultImages || _ImageType == ImageBusinessLogic.ImageTypes.NodeImage) { name = "Icon_" + _ImageID.ToString(); }
                    else { name = "Pic_" + _ImageID.ToString(); }
                }
                
                return name; 
            }
            set { _ImageName = value; }
        }
        
        /// <summary>
        /// Return the Image Format.
        /// </summary>
        public string ImageFormat
        {
            get 
            {
                // Uses the extension of ImageName without its dot, so "logo.png" gives "png". A
                // name without an extension, such as a generated "Icon_7", falls back to the
                // runtime type name of the original image.
                string ImageFormat = _OriginalImage.GetType().Name;

                if (Path.GetExtension(ImageName) != string.Empty)
                {
                    ImageFormat = Path.GetExtension(ImageName).Substring(1);
                }

                return ImageFormat;  
            }
        }

        public string Size
        {
            get {
                // Rounds up in units of 1000 bytes: 1500 bytes give "2 KB", and 0 bytes give "0
                // KB".
                return Math.Ceiling((double)_ImageData.Length / (double)1000) + " KB"; 
            }
        }


        /// <summary>
        /// Return Image in 64x64 format.
        /// </summary>
        public Image SystemImage
        {
            get { return _Image; }
        }


        /// <summary>
        /// Return Original Image.
        /// </summary>
        public Image OriginalSystemImage
        {
            get { return _OriginalImage; }
        }

       
        /// <summary>
        /// Return or Set Image Data.
        /// </summary>
        public byte[] ImageData
        {
            get { return _ImageData; }
            set 
            {
                // A null value clears only the bytes and keeps the existing Image objects;
                // ClearBrowserList disposes those objects before setting null.
                _ImageData = value;
                if (ImageData != null)
                {
                    _Image = BLShared.GetImage(ImageData);
                    _OriginalImage = BLShared.GetOriginalImage(ImageData);
                }
            }
        }

        public ImageBusinessLogic.ImageTypes ImageType
        {
            get { return _ImageType; }
            set { _ImageType = value; }
        }
        #endregion


        #region Method

        public Image GetImage(int Width, int Height)
        {
            Bitmap Img;
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            // Scales the original image, not the display image, to the requested size.
            // GetThumbnailImage requires the abort callback, and ThumbnailCallback always returns
            // false, so the call is never aborted.
            Img = (Bitmap)_OriginalImage.GetThumbnailImage(Width, Height, myCallback, IntPtr.Zero);
            return Img;
        }

        #endregion
        #region Static
        public static string className { get { return "SysImage"; } }
        #endregion

        #region ThumbnilCallback
        // For dealing with the Getthumbnailed data usage
        private bool ThumbnailCallback()
        {
            return false;
        }
        #endregion
    }
}
