/*
 * Stores uploaded documents either as a binary column on the Document record or as files on disk,
 * depending on the "Media.Documents.StoreInDb" setting, and serves, replaces and deletes them in
 * whichever place is current. In file mode each file sits under DefaultFileDirectoryPath in a
 * randomly chosen numbered subfolder, and that folder number is saved on the record so later reads
 * and deletes can find the file. Inserts write the record first because the file name is built
 * from the record's Id. Changing StoreInDb moves every existing document to the other store, page
 * by page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Data;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Events;
using CaldeTec.Services.Seo;

namespace CaldeTec.Services.Media
{
    public class DocumentService : IDocumentService
    {
        /// <summary>
        /// Static, so every instance of the service shares it and no two threads copy a file to the
        /// same place in GetDocumentUrl at once.
        /// </summary>
        private static readonly object s_lock = new object();

        private readonly IRepository<Document> _documentRepository;
        private readonly ISettingService _settingService;
        private readonly IWebHelper _webHelper;
        private readonly IDbContext _dbContext;
        private readonly IEventPublisher _eventPublisher;
        private readonly IStoreContext _storeContext;
        private readonly MediaSettings _mediaSettings;

        public DocumentService(
            IRepository<Document> documentRepository,
            ISettingService settingService,
            IWebHelper webHelper,
            IDbContext dbContext,
            IEventPublisher eventPublisher,
            IStoreContext storeContext,
            MediaSettings mediaSettings)
        {
            this._documentRepository = documentRepository;
            this._settingService = settingService;
            this._webHelper = webHelper;
            this._dbContext = dbContext;
            this._eventPublisher = eventPublisher;
            this._storeContext = storeContext;
            this._mediaSettings = mediaSettings;
        }

        protected virtual byte[] LoadDocumentFromFile(int documentId, string mimeType, string documentFolderNumber = null)
        {
            string lastPart = MimeTypeMap.GetExtension(mimeType);
            // The Id is zero-padded to seven digits: id 42 gives "0000042_0" followed by the
            // extension looked up for the mime type.
            string fileName = string.Format("{0:0000000}_0{1}", documentId, lastPart);
            // The caller supplies the folder number here instead of reading it from the record.
            // Because this path is never blank, GetDocumentLocalPath combines it with fileName
            // directly.
            string filePath = string.Format("{0}/{1}", this._webHelper.MapPath(this._mediaSettings.DefaultFileDirectoryPath), documentFolderNumber);

            Document document = this.GetDocumentById(documentId);
            string localPath = this.GetDocumentLocalPath(document, fileName, filePath);

            // A missing file gives an empty array, which GetDocumentUrl treats the same as having
            // no content.
            return File.Exists(localPath) ? File.ReadAllBytes(localPath) : new byte[0];
        }

        protected virtual string SaveDocumentInFile(int documentId, byte[] documentBinary, string mimeType)
        {
            string lastPart = MimeTypeMap.GetExtension(mimeType);
            string fileName = string.Format("{0:0000000}_0{1}", documentId, lastPart);

            // generate new folder number
            int newFolderNumber = this._webHelper.GenerateRandomInteger(1, this._mediaSettings.DefaultFolderNumber);
            string filePath = string.Format("{0}/{1}", this._webHelper.MapPath(this._mediaSettings.DefaultFileDirectoryPath), newFolderNumber);

            // The folder is created outside the try block, so a failure here reaches the caller
            // unwrapped.
            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }

            try
            {
                Document document = this.GetDocumentById(documentId);
                File.WriteAllBytes(this.GetDocumentLocalPath(document, fileName, filePath), documentBinary);
                document.FolderNumber = newFolderNumber.ToString();
                // Persists the new folder number at once and publishes EntityUpdated, so later
                // lookups by folder number find the file just written.
                this.UpdateDocumentFolderNumber(document, newFolderNumber.ToString());
            }
            catch (Exception error)
            {
                // Any failure while fetching the record, writing the file or saving the folder
                // number is rethrown as ArgumentNullException. Its message is the inner
                // exception's text, or the error's own text when there is none.
                throw new ArgumentNullException((error.InnerException ?? error).ToString());
            }

            return fileName;
        }

        protected virtual void DeleteDocumentOnFileSystem(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Uses the extension stored on the record and, through GetDocumentLocalPath, the
            // record's own folder number, or the base directory when it has none.
            string fileName = string.Format("{0:0000000}_0{1}", document.Id, document.FileExtension);
            string localPath = this.GetDocumentLocalPath(document, fileName);

            if (File.Exists(localPath))
            {
                File.Delete(localPath);
            }

            // delete old document with file name
            string fileNameAlt = string.Format("{0}{1}", document.DisplayName.GetSeName(true, false), document.FileExtension);
            string localPathAlt = this.GetDocumentLocalPath(document, fileNameAlt);

            if (File.Exists(localPathAlt))
            {
                File.Delete(localPathAlt);
            }
        }

        protected virtual byte[] LoadDocumentBinary(Document document, bool fromDb)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            if (!fromDb)
            {
                // The stored FolderNumber picks the subfolder. A blank value makes the path end in
                // a bare "/".
                return this.LoadDocumentFromFile(document.Id, document.MimeType, document.FolderNumber);
            }
            else
            {
                return document.DocumentBinary;
            }
        }

        public byte[] LoadDocumentBinary(Document document)
        {
            // Reads from whichever store the current setting selects.
            return this.LoadDocumentBinary(document, this.StoreInDb);
        }

        public string GetDocumentSeName(string name)
        {
            return name.GetSeName(true, false);
        }

        public string GetDocumentUrl(int documentId, string storeLocation = null)
        {
            Document document = this._documentRepository.GetById(documentId);
            return this.GetDocumentUrl(document, storeLocation);
        }

        public string GetDocumentUrl(Document document, string storeLocation = null)
        {
            string documentPath = this._mediaSettings.DefaultFileDirectoryPath;

            byte[] binary = null;
            if (document != null)
            {
                binary = this.LoadDocumentBinary(document);
            }

            // A missing document or empty content gives an empty string rather than a URL.
            if (document == null || binary == null || binary.Length == 0)
            {
                return string.Empty;
            }

            // save the file to the current folder
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(document.FileName);

            // lock to ensure no other thread writes concurrently:
            lock (s_lock)
            {
                // Path.GetFileNameWithoutExtension plus Path.GetExtension rebuilds just the
                // file-name part of FileName, dropping any directory part. So "x/report.pdf" is
                // copied as "report.pdf" into the document's folder. An existing file is never
                // overwritten.
                string localOriginFile = string.Format("{0}/{1}{2}", this._webHelper.MapPath(documentPath) + "/" + document.FolderNumber, fileNameWithoutExtension, Path.GetExtension(document.FileName));
                if (!File.Exists(localOriginFile))
                {
                    File.WriteAllBytes(localOriginFile, binary);
                }
            }

            // The URL points at the download action by Id, not at the copied file. It uses
            // SecureUrl when the current store has SSL enabled.
            return string.Format("{0}Document/Download/{1}", this._storeContext.CurrentStore.SslEnabled ? this._storeContext.CurrentStore.SecureUrl : this._storeContext.CurrentStore.Url, document.Id);
        }

        public string GetDocumentLocalPath(Document document, string fileName, string documentsDirectoryPath = null)
        {
            // When no directory is given, the path comes from the record: the base directory plus
            // FolderNumber, or the base directory alone when FolderNumber is blank.
            if (string.IsNullOrWhiteSpace(documentsDirectoryPath))
            {
                if (!string.IsNullOrWhiteSpace(document.FolderNumber))
                {
                    documentsDirectoryPath = string.Format("{0}/{1}", this._webHelper.MapPath(this._mediaSettings.DefaultFileDirectoryPath), document.FolderNumber);
                }
                else
                {
                    documentsDirectoryPath = this._webHelper.MapPath(this._mediaSettings.DefaultFileDirectoryPath);
                }
            }

            return Path.Combine(documentsDirectoryPath, fileName);
        }

        /// <summary>
        /// In file mode, SaveDocumentInFile publishes EntityUpdated for the folder number before
        /// this method publishes EntityInserted.
        /// </summary>
        public virtual Document InsertDocument(byte[] documentBinary, string mimeType, string displayName, string fileName, bool isNew = true)
        {
            mimeType = CommonHelper.EnsureNotNull(mimeType);

            Document document = new Document
            {
                DocumentBinary = this.StoreInDb ? documentBinary : new byte[0],
                MimeType = mimeType,
                DisplayName = displayName,
                FileName = fileName,
                FileExtension = MimeTypeMap.GetExtension(mimeType),
                UploadedOn = DateTime.Now,
                IsNew = isNew
            };

            // insert record
            this._documentRepository.Insert(document);

            string imgName = document.FileName;
            if (!this.StoreInDb)
            {
                // In file mode the stored FileName becomes the generated "0000042_0..." style
                // name, not the name the caller passed. In database mode the caller's name is
                // kept.
                imgName = this.SaveDocumentInFile(document.Id, documentBinary, mimeType);
            }

            // then update the stored file name
            document.FileName = imgName;
            this._documentRepository.Update(document);

            this._eventPublisher.EntityInserted(document);

            return document;
        }

        /// <summary>
        /// Returns null for id 0 or an unknown id; when files are used, the new contents are also
        /// written to disk.
        /// </summary>
        public virtual Document UpdateDocument(int documentId, byte[] documentBinary, string mimeType, string displayName, string fileName, bool isNew = true)
        {
            if (documentId == 0)
            {
                return null;
            }

            Document document = this._documentRepository.GetById(documentId);
            if (document == null)
            {
                return null;
            }

            mimeType = CommonHelper.EnsureNotNull(mimeType);

            // update document
            document.DocumentBinary = this.StoreInDb ? documentBinary : new byte[0];
            document.MimeType = mimeType;
            document.DisplayName = displayName;
            document.FileName = fileName;
            document.FileExtension = MimeTypeMap.GetExtension(mimeType);
            document.IsNew = isNew;

            if (!this.StoreInDb)
            {
                document.FileName = this.SaveDocumentInFile(document.Id, documentBinary, mimeType);
            }

            this._documentRepository.Update(document);

            this._eventPublisher.EntityUpdated(document);

            return document;
        }

        public virtual void UpdateDocumentFolderNumber(Document document, string folderNumber)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            document.FolderNumber = folderNumber;

            this._documentRepository.Update(document);

            this._eventPublisher.EntityUpdated(document);
        }

        /// <summary>
        /// The file is removed before the record, so DeleteDocumentOnFileSystem can still read the
        /// record's folder number and names.
        /// </summary>
        public virtual void DeleteDocument(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            if (!this.StoreInDb)
            {
                this.DeleteDocumentOnFileSystem(document);
            }

            this._documentRepository.Delete(document);

            this._eventPublisher.EntityDeleted(document);
        }

        public virtual void DeleteDocument(int documentId)
        {
            // Ids of zero or below, and ids with no record, are both rejected with
            // ArgumentNullException rather than ignored.
            if (documentId <= 0)
            {
                throw new ArgumentNullException("document");
            }

            Document document = this.GetDocumentById(documentId);

            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            if (!this.StoreInDb)
            {
                this.DeleteDocumentOnFileSystem(document);
            }

            this._documentRepository.Delete(document);

            this._eventPublisher.EntityDeleted(document);
        }

        public virtual Document GetDocumentById(int id)
        {
            // Id 0 short-circuits to null without touching the repository.
            if (id == 0)
            {
                return null;
            }

            return this._documentRepository.GetById(id);
        }

        public IList<Document> GetDocumentsByIds(int[] ids)
        {
            if (ids == null || ids.Length == 0)
            {
                return new List<Document>();
            }

            // Results come back ordered by upload time, not in the order of ids. Unknown ids are
            // skipped, and a repeated id still yields its document once.
            return this._documentRepository.Table
                .Where(x => ids.Contains(x.Id))
                .OrderBy(x => x.UploadedOn)
                .ToList();
        }

        public virtual IPagedList<Document> GetDocuments(int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Newest Ids come first. The default page size of int.MaxValue returns every document
            // as one page.
            return new PagedList<Document>(this._documentRepository.Table.OrderByDescending(x => x.Id), pageIndex, pageSize);
        }

        public virtual bool StoreInDb
        {
            get
            {
                // Defaults to true, so documents live in the database until the setting says
                // otherwise.
                return this._settingService.GetSettingByKey<bool>("Media.Documents.StoreInDb", true, false);
            }
            set
            {
                if (this.StoreInDb == value)
                {
                    return;
                }

                // The setting is saved before any document moves. The loop below therefore passes
                // !value to LoadDocumentBinary so it reads from the old store explicitly.
                this._settingService.SetSetting<bool>("Media.Documents.StoreInDb", value, true);

                int pageIndex = 0;
                bool saveProxyCreationEnabled = this._dbContext.ProxyCreationEnabled;
                try
                {
                    // Proxy creation is off while the documents are moved, and the finally block
                    // restores the previous value even if a page fails.
                    this._dbContext.ProxyCreationEnabled = false;
                    while (true)
                    {
                        // Pages of 400 are read until one comes back empty. For example, 900
                        // documents give pages of 400, 400 and 100, then an empty page 3 ends the
                        // loop.
                        IPagedList<Document> documents = this.GetDocuments(pageIndex, 400);
                        pageIndex++;
                        if (documents.Count == 0)
                        {
                            break;
                        }

                        foreach (Document document in documents)
                        {
                            byte[] binary = this.LoadDocumentBinary(document, !value);
                            if (value)
                            {
                                // Moving into the database: the content was already read from
                                // disk, so the file is deleted and the bytes are kept on the
                                // record below.
                                this.DeleteDocumentOnFileSystem(document);
                            }
                            else
                            {
                                // Moving to files: the database bytes are written to a new random
                                // folder, whose number SaveDocumentInFile saves at once. The
                                // column is then emptied below.
                                this.SaveDocumentInFile(document.Id, binary, document.MimeType);
                            }

                            document.DocumentBinary = value ? binary : new byte[0];
                            document.IsNew = true;
                        }

                        // All documents on the page are saved in one call before being detached.
                        // Detaching stops the context from keeping every page's entities, and
                        // their binaries, tracked while the loop continues.
                        this._documentRepository.Update(documents);

                        foreach (Document document in documents)
                        {
                            this._dbContext.Detach(document);
                        }
                    }
                }
                finally
                {
                    this._dbContext.ProxyCreationEnabled = saveProxyCreationEnabled;
                }
            }
        }
    }
}
