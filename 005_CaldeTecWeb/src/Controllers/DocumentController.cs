/*
 * Handles document upload, deletion of freshly uploaded documents, and download through MVC
 * actions. AsyncUpload reads the posted bytes from either a multipart file or the raw request
 * body. It stores them through the document service and records the new id in the session list
 * kept by UploadedDocumentIds. DeleteTempFile accepts only ids found in that list, so it works
 * only after an upload in the same session. Download loads the stored binary, but serves the bytes
 * of a file on disk instead when one exists under the configured directory and the document's
 * folder number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Media;

namespace CaldeTec.Web.Controllers
{
    public class DocumentController : BasePublicController
    {
        #region Fields

        private readonly IDocumentService _documentService;
        private readonly IWebHelper _webHelper;
        private readonly ILocalizationService _localizationService;
        private readonly MediaSettings _mediaSettings;

        #endregion

        #region Constructors

        public DocumentController(IDocumentService documentService, IWebHelper webHelper,
            MediaSettings mediaSettings, ILocalizationService localizationService)
        {
            this._documentService = documentService;
            this._webHelper = webHelper;
            this._mediaSettings = mediaSettings;
            this._localizationService = localizationService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Async file upload
        /// </summary>
        /// <returns>File upload result</returns>
        [HttpPost]
        public ActionResult AsyncUpload()
        {
            Stream stream = null;
            var fileName = "";
            var contentType = "";

            // With no qqfile value, the file comes from the first multipart entry. Otherwise the
            // whole request body is the file and qqfile supplies its name.
            if (string.IsNullOrEmpty(Request["qqfile"]))
            {
                // IE
                HttpPostedFileBase httpPostedFile = Request.Files[0];
                if (httpPostedFile == null)
                    throw new ArgumentException(_localizationService.GetResource("web.no.file.uploaded"));
                stream = httpPostedFile.InputStream;
                // GetFileName keeps only the last path segment, so a client path such as
                // "docs\a.pdf" becomes "a.pdf".
                fileName = Path.GetFileName(httpPostedFile.FileName);
                contentType = httpPostedFile.ContentType;
            }
            else
            {
                //Webkit, Mozilla
                stream = Request.InputStream;
                fileName = Request["qqfile"];
            }

            // The buffer is sized to the full stream length and filled by a single Read call.
            var fileBinary = new byte[stream.Length];
            stream.Read(fileBinary, 0, fileBinary.Length);

            // The extension is lower-cased, so "Report.PDF" gives ".pdf". A name with no dot
            // yields an empty extension.
            var fileExtension = Path.GetExtension(fileName);
            if (!String.IsNullOrEmpty(fileExtension))
                fileExtension = fileExtension.ToLowerInvariant();

            // The raw-body branch never sets a content type, so one is derived from the file name.
            if (string.IsNullOrEmpty(contentType))
                contentType = MimeMapping.GetMimeMapping(fileName);

            string descriptionfield_him = "";

            // description-field names another form field whose value becomes the description. For
            // example, description-field="caption" with caption="Invoice" gives "Invoice". If
            // either field is blank, the file name is used instead.
            if (!string.IsNullOrWhiteSpace(Request.Form["description-field"]))
            {
                if (!string.IsNullOrWhiteSpace(Request.Form[Request.Form["description-field"]]))
                    descriptionfield_him = Request.Form[Request.Form["description-field"]];
                else
                    descriptionfield_him = fileName;
            }
            else
            {
                descriptionfield_him = fileName;
            }
            var document = _documentService.InsertDocument(fileBinary, contentType,
                descriptionfield_him, fileName, true);
            // Recording the id here is what lets DeleteTempFile accept it later in this session.
            UploadedDocumentIds(Session).Add(document.Id);

            string documentPath =_documentService.GetDocumentLocalPath(document, fileName);

            // Any local file at the path the service reports for this document and name is removed
            // after the insert.
            if (System.IO.File.Exists(documentPath))
                System.IO.File.Delete(documentPath);

            //when returning JSON the mime-type must be set to text/plain
            //otherwise some browsers will pop-up a "Save As" dialog.
            return Json(new
            {
                success = true,
                documentId = document.Id,
                documentUrl = _documentService.GetDocumentUrl(document, null),
                description = descriptionfield_him,
                extension = fileExtension
            }, "text/plain");
        }

        [HttpPost]
        public JsonResult DeleteTempFile(int id)
        {
            if (id == 0)
                throw new ArgumentException("id");

            var document = _documentService.GetDocumentById(id);
            // An unknown id and an id not uploaded in this session raise the same error.
            if (document == null || !UploadedDocumentIds(Session).Contains(id))
                throw new ArgumentException(_localizationService.GetResource("web.no.document.found.with.id"));

            _documentService.DeleteDocument(document);

            return Json(new { success = true }, JsonRequestBehavior.AllowGet);
        }

        public ActionResult Download(int id)
        {
            // This is a relative directory setting; it is mapped to a physical path below.
            string documentPath = _mediaSettings.DefaultFileDirectoryPath; //local file save path
            var binary = new byte[] { };

            var document = _documentService.GetDocumentById(id);

            if (document == null)
                return RedirectToAction("PageNotFound", "Common");

            binary = _documentService.LoadDocumentBinary(document);

            var name = Path.GetFileNameWithoutExtension(document.FileName);
            // With the directory mapped to "files", folder number 3 and file name "a.pdf", the
            // path is "files/3/a.pdf".
            string desPath = string.Format("{0}/{1}{2}", _webHelper.MapPath(documentPath) + @"/"+ document.FolderNumber, name, Path.GetExtension(document.FileName));

            // The static lock serializes the existence check and the read across all requests to
            // this controller.
            lock (s_lock)
            {
                if (System.IO.File.Exists(desPath))
                {
                    binary = System.IO.File.ReadAllBytes(desPath);

                }
            }

            // Redirects when neither the service nor the disk produced any bytes.
            if (binary is null || binary.Length == 0)
                return RedirectToAction("PageNotFound", "Common");

            // The content type is derived from the stored file name.
            var contentType = MimeMapping.GetMimeMapping(document.FileName);
            return File(binary, contentType, document.FileName);
        }

        /// <summary>
        /// Ids of the documents uploaded in this session: only their uploader may delete them as temp files or
        /// attach them to a message
        /// </summary>
        /// <param name="session">Session of the request</param>
        /// <returns>Document ids</returns>
        public static IList<int> UploadedDocumentIds(HttpSessionStateBase session)
        {
            // The list is created on first use and stored in the session, so later calls in that
            // session get the same instance.
            var ids = session["UploadedDocumentIds"] as List<int>;
            if (ids == null)
                session["UploadedDocumentIds"] = ids = new List<int>();
            return ids;
        }

        #region Fields

        /// <summary>
        /// Static, so one lock object is shared by every controller instance.
        /// </summary>
        private static readonly object s_lock = new object();
        #endregion
        #endregion
    }
}
