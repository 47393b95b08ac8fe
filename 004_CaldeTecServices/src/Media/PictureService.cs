/*
 * Stores pictures and serves them as files under ~/content/images/thumbs. The setting
 * Media.Images.StoreInDB is read on every access through StoreInDb. It decides whether the bytes
 * live in the Picture row or in a file named after the picture id under ~/content/images. Insert
 * and update scale oversize images down, write the row, then write the file. GetPictureUrl loads
 * the bytes, names a thumb after id, SEO name, size and extension, writes it once and returns its
 * URL. Updating or deleting a picture removes its thumbs, so they are rewritten from the new
 * bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Events;
using CaldeTec.Services.Seo;

namespace CaldeTec.Services.Media
{
    /// <summary>
    /// Picture service: binaries in the Picture rows (or files under ~/content/images when
    /// Media.Images.StoreInDB is off), thumbs cached under ~/content/images/thumbs
    /// </summary>
    public partial class PictureService : IPictureService
    {
        #region Constants

        private const string StoreInDbSettingKey = "Media.Images.StoreInDB";
        private const string ThumbsPath = "~/content/images/thumbs";
        private const string ImagesPath = "~/content/images";

        #endregion

        #region Fields

        /// <summary>
        /// Static, so every instance of the service shares one lock; it serialises the exists check
        /// and the write of thumb files.
        /// </summary>
        private static readonly object s_lock = new object();

        private readonly IRepository<Picture> _pictureRepository;
        private readonly ISettingService _settingService;
        private readonly IWebHelper _webHelper;
        private readonly IStoreContext _storeContext;
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public PictureService(IRepository<Picture> pictureRepository,
            ISettingService settingService,
            IWebHelper webHelper,
            IStoreContext storeContext,
            IEventPublisher eventPublisher)
        {
            this._pictureRepository = pictureRepository;
            this._settingService = settingService;
            this._webHelper = webHelper;
            this._storeContext = storeContext;
            this._eventPublisher = eventPublisher;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// File extension of a MIME type: "image/png" gives "png"
        /// </summary>
        protected virtual string GetFileExtensionFromMimeType(string mimeType)
        {
            // A null or empty MIME type maps to "jpeg".
            if (string.IsNullOrEmpty(mimeType))
                return "jpeg";

            // The text after the last slash becomes the extension, with three subtypes renamed:
            // "image/pjpeg" gives "jpg", "image/x-png" gives "png" and "image/x-icon" gives "ico",
            // while "image/jpeg" stays "jpeg".
            var parts = mimeType.Split('/');
            var lastPart = parts[parts.Length - 1];
            switch (lastPart)
            {
                case "pjpeg":
                    lastPart = "jpg";
                    break;
                case "x-png":
                    lastPart = "png";
                    break;
                case "x-icon":
                    lastPart = "ico";
                    break;
            }
            return lastPart;
        }

        /// <summary>
        /// Local path of a picture file stored outside the database
        /// </summary>
        protected virtual string GetPictureLocalPath(int pictureId, string mimeType)
        {
            // The id is padded to seven digits and followed by "_0": picture 42 with "image/png"
            // is stored as "0000042_0.png". Insert, update, load and delete all build this name,
            // so they must agree on the MIME type.
            var fileName = string.Format("{0}_0.{1}", pictureId.ToString("0000000"), GetFileExtensionFromMimeType(mimeType));
            return Path.Combine(_webHelper.MapPath(ImagesPath), fileName);
        }

        /// <summary>
        /// The base URL of the pictures
        /// </summary>
        protected virtual string GetImagesPathUrl(string storeLocation = null)
        {
            // An explicit storeLocation wins. Otherwise the current store's secure URL is used
            // when SSL is on and its plain URL when it is off; with no store, the location is "/".
            if (string.IsNullOrEmpty(storeLocation))
            {
                var store = _storeContext.CurrentStore;
                storeLocation = store == null ? "/" : (store.SslEnabled ? store.SecureUrl : store.Url);
            }

            if (string.IsNullOrEmpty(storeLocation))
                storeLocation = "/";
            // A trailing slash is added so the path joins cleanly; with no store the result is
            // "/content/images/".
            if (!storeLocation.EndsWith("/"))
                storeLocation += "/";

            return storeLocation + "content/images/";
        }

        /// <summary>
        /// Resizes an image so that its longest side is targetSize
        /// </summary>
        protected virtual byte[] ResizeImage(byte[] pictureBinary, int targetSize, string mimeType)
        {
            using (var stream = new MemoryStream(pictureBinary))
            using (var image = Image.FromStream(stream))
            {
                // The ratio scales the longer side to targetSize: 4000x3000 with target 1980 gives
                // 0.495, so the result is 1980x1485.
                float ratio = image.Width > image.Height ? (float)targetSize / image.Width : (float)targetSize / image.Height;
                // Images already within the target come back as the original bytes, not
                // re-encoded.
                if (ratio >= 1)
                    return pictureBinary;

                // Truncation can round a very thin side down to 0, so each side is kept at least 1
                // pixel.
                var width = Math.Max(1, (int)(image.Width * ratio));
                var height = Math.Max(1, (int)(image.Height * ratio));
                using (var bitmap = new Bitmap(width, height))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graphics.DrawImage(image, 0, 0, width, height);
                    }

                    using (var output = new MemoryStream())
                    {
                        // Only "image/png" is written as PNG; every other MIME type is encoded as
                        // JPEG.
                        bitmap.Save(output, mimeType == "image/png" ? ImageFormat.Png : ImageFormat.Jpeg);
                        return output.ToArray();
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the picture binary
        /// </summary>
        public virtual byte[] LoadPictureBinary(Picture picture)
        {
            if (picture == null)
                throw new ArgumentNullException("picture");

            // In database mode the row's bytes are returned as they are. Otherwise a missing file
            // yields an empty array, which GetThumbLocalPath treats as no picture.
            if (StoreInDb)
                return picture.PictureBinary;

            var filePath = GetPictureLocalPath(picture.Id, picture.MimeType);
            return File.Exists(filePath) ? File.ReadAllBytes(filePath) : new byte[0];
        }

        /// <summary>
        /// Gets the SEO-friendly file name of a picture
        /// </summary>
        public virtual string GetPictureSeName(string name)
        {
            return name.GetSeName(true, false);
        }

        /// <summary>
        /// No default picture ships with the program: an empty URL
        /// </summary>
        public virtual string GetDefaultPictureUrl(int targetSize = 0,
            PictureType defaultPictureType = PictureType.Entity,
            string storeLocation = null)
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the URL of a picture
        /// </summary>
        public virtual string GetPictureUrl(int pictureId,
            int targetSize = 0,
            bool showDefaultPicture = true,
            string storeLocation = null,
            PictureType defaultPictureType = PictureType.Entity)
        {
            // Id 0 or an unknown id gives a null picture, and so the default URL, which is empty.
            return GetPictureUrl(GetPictureById(pictureId), targetSize, showDefaultPicture, storeLocation, defaultPictureType);
        }

        /// <summary>
        /// Gets the URL of a picture: its thumb of the target size (0 = original size)
        /// </summary>
        public virtual string GetPictureUrl(Picture picture,
            int targetSize = 0,
            bool showDefaultPicture = true,
            string storeLocation = null,
            PictureType defaultPictureType = PictureType.Entity)
        {
            // Without a picture the result is empty either way, since GetDefaultPictureUrl returns
            // an empty string.
            if (picture == null)
                return showDefaultPicture ? GetDefaultPictureUrl(targetSize, defaultPictureType, storeLocation) : string.Empty;

            var thumbFilePath = GetThumbLocalPath(picture, targetSize, showDefaultPicture);
            if (string.IsNullOrEmpty(thumbFilePath))
                return string.Empty;

            // The URL uses only the thumb's file name, appended to the images base URL plus
            // "thumbs/".
            return GetImagesPathUrl(storeLocation) + "thumbs/" + Path.GetFileName(thumbFilePath);
        }

        /// <summary>
        /// Gets the local path of a picture's thumb, writing it when it is missing
        /// </summary>
        public virtual string GetThumbLocalPath(Picture picture, int targetSize = 0, bool showDefaultPicture = true)
        {
            if (picture == null)
                return string.Empty;

            // The full binary is loaded on every call, even when the thumb already exists on disk.
            var pictureBinary = LoadPictureBinary(picture);
            if (pictureBinary == null || pictureBinary.Length == 0)
                return string.Empty;

            var seoFileName = picture.SeoFilename;
            var lastPart = GetFileExtensionFromMimeType(picture.MimeType);
            // The name is built from id, optional SEO name, optional size and extension. Picture
            // 42 with SEO name "red-car", size 300 and "image/png" gives
            // "0000042_red-car_300.png"; size 0 without an SEO name gives "0000042.png". Every
            // form begins with the padded id, which DeletePictureThumbs matches on.
            var thumbFileName = targetSize == 0
                ? (!string.IsNullOrEmpty(seoFileName)
                    ? string.Format("{0}_{1}.{2}", picture.Id.ToString("0000000"), seoFileName, lastPart)
                    : string.Format("{0}.{1}", picture.Id.ToString("0000000"), lastPart))
                : (!string.IsNullOrEmpty(seoFileName)
                    ? string.Format("{0}_{1}_{2}.{3}", picture.Id.ToString("0000000"), seoFileName, targetSize, lastPart)
                    : string.Format("{0}_{1}.{2}", picture.Id.ToString("0000000"), targetSize, lastPart));

            var thumbsDirectory = _webHelper.MapPath(ThumbsPath);
            var thumbFilePath = Path.Combine(thumbsDirectory, thumbFileName);

            lock (s_lock)
            {
                // An existing file is reused without checking its content, so thumbs are deleted
                // whenever the bytes or name parts change. Size 0 writes the original bytes
                // unchanged.
                if (!File.Exists(thumbFilePath))
                {
                    System.IO.Directory.CreateDirectory(thumbsDirectory);
                    File.WriteAllBytes(thumbFilePath, targetSize == 0 ? pictureBinary : ResizeImage(pictureBinary, targetSize, picture.MimeType));
                }
            }

            return thumbFilePath;
        }

        /// <summary>
        /// Inserts a picture
        /// </summary>
        public virtual Picture InsertPicture(byte[] pictureBinary, string mimeType, string seoFilename,
            string altAttribute = null, string titleAttribute = null,
            bool isNew = true, bool validateBinary = true)
        {
            // The MIME type is cut to 20 characters and the SEO name to 100 before either is used.
            mimeType = CommonHelper.EnsureNotNull(mimeType);
            mimeType = CommonHelper.EnsureMaximumLength(mimeType, 20);
            seoFilename = CommonHelper.EnsureMaximumLength(seoFilename, 100);

            // Validation can re-encode: a picture wider or taller than 1980 pixels is replaced by
            // its scaled copy.
            if (validateBinary)
                pictureBinary = ValidatePicture(pictureBinary, mimeType);

            var picture = new Picture
            {
                PictureBinary = StoreInDb ? pictureBinary : new byte[0],
                MimeType = mimeType,
                SeoFilename = seoFilename
            };
            // The file name uses picture.Id, so the file is written only after the row is
            // inserted; in file mode the row keeps an empty binary.
            _pictureRepository.Insert(picture);

            if (!StoreInDb)
                File.WriteAllBytes(GetPictureLocalPath(picture.Id, mimeType), pictureBinary);

            _eventPublisher.EntityInserted(picture);

            return picture;
        }

        /// <summary>
        /// Updates a picture; its old thumbs are deleted
        /// </summary>
        public virtual Picture UpdatePicture(int pictureId, byte[] pictureBinary, string mimeType, string seoFilename,
            string altAttribute = null, string titleAttribute = null,
            bool isNew = true, bool validateBinary = true)
        {
            mimeType = CommonHelper.EnsureNotNull(mimeType);
            mimeType = CommonHelper.EnsureMaximumLength(mimeType, 20);
            seoFilename = CommonHelper.EnsureMaximumLength(seoFilename, 100);

            if (validateBinary)
                pictureBinary = ValidatePicture(pictureBinary, mimeType);

            // Validation runs before the lookup; an unknown id then returns null with nothing
            // written.
            var picture = GetPictureById(pictureId);
            if (picture == null)
                return null;

            // Old thumbs go first, so the next GetThumbLocalPath writes new ones from the new
            // bytes and name.
            DeletePictureThumbs(picture);

            picture.PictureBinary = StoreInDb ? pictureBinary : new byte[0];
            picture.MimeType = mimeType;
            picture.SeoFilename = seoFilename;
            _pictureRepository.Update(picture);

            if (!StoreInDb)
                File.WriteAllBytes(GetPictureLocalPath(picture.Id, mimeType), pictureBinary);

            _eventPublisher.EntityUpdated(picture);

            return picture;
        }

        /// <summary>
        /// Deletes a picture, its file and its thumbs
        /// </summary>
        public virtual void DeletePicture(Picture picture)
        {
            if (picture == null)
                throw new ArgumentNullException("picture");

            DeletePictureThumbs(picture);

            // The file path is checked in both storage modes, and any file found there is removed.
            var filePath = GetPictureLocalPath(picture.Id, picture.MimeType);
            if (File.Exists(filePath))
                File.Delete(filePath);

            _pictureRepository.Delete(picture);
            _eventPublisher.EntityDeleted(picture);
        }

        /// <summary>
        /// Deletes the thumbs of a picture
        /// </summary>
        protected virtual void DeletePictureThumbs(Picture picture)
        {
            var thumbsDirectory = _webHelper.MapPath(ThumbsPath);
            if (!System.IO.Directory.Exists(thumbsDirectory))
                return;

            // Matches every file whose name starts with the seven-digit id, which covers all the
            // thumb names built in GetThumbLocalPath.
            foreach (var file in System.IO.Directory.GetFiles(thumbsDirectory, picture.Id.ToString("0000000") + "*.*"))
                File.Delete(file);
        }

        /// <summary>
        /// Gets a picture
        /// </summary>
        public virtual Picture GetPictureById(int pictureId)
        {
            // Id 0 returns null without a query.
            if (pictureId == 0)
                return null;

            return _pictureRepository.GetById(pictureId);
        }

        /// <summary>
        /// Gets a page of the pictures, newest first
        /// </summary>
        public virtual IPagedList<Picture> GetPictures(int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return new PagedList<Picture>(_pictureRepository.Table.OrderByDescending(p => p.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Sets the SEO file name of a picture
        /// </summary>
        public virtual Picture SetSeoFilename(int pictureId, string seoFilename)
        {
            var picture = GetPictureById(pictureId);
            if (picture == null)
                throw new ArgumentException("No picture found with the specified id");

            // Only a changed name rewrites the picture. The current bytes are passed back with
            // validation off, so they are not scaled a second time, and the object returned is the
            // one UpdatePicture loaded.
            if (seoFilename != picture.SeoFilename)
                picture = UpdatePicture(picture.Id, LoadPictureBinary(picture), picture.MimeType, seoFilename, validateBinary: false);

            return picture;
        }

        /// <summary>
        /// Validates a picture: a picture larger than 1980 pixels is scaled down
        /// </summary>
        public virtual byte[] ValidatePicture(byte[] pictureBinary, string mimeType)
        {
            // Null or empty input is passed through unchanged.
            if (pictureBinary == null || pictureBinary.Length == 0)
                return pictureBinary;

            return ResizeImage(pictureBinary, 1980, mimeType);
        }

        /// <summary>
        /// Whether pictures are stored in the database (setting Media.Images.StoreInDB, default true)
        /// </summary>
        public virtual bool StoreInDb
        {
            // Read from ISettingService on every access, defaulting to true when the setting is
            // absent; the setter only stores the setting and moves no existing binaries between
            // row and file.
            get { return _settingService.GetSettingByKey(StoreInDbSettingKey, true); }
            set { _settingService.SetSetting(StoreInDbSettingKey, value); }
        }

        #endregion
    }
}
