/*
 * Declares how uploaded documents are stored and found. A document is inserted or replaced with
 * its binary, MIME type, display name and file name, and read back as a binary, a URL or a local
 * path. StoreInDb is a settable flag that is part of the same contract.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Media;
using System.Collections.Generic;

namespace CaldeTec.Services.Media
{
    public partial interface IDocumentService
    {
        byte[] LoadDocumentBinary(Document document);

        string GetDocumentSeName(string name);

        string GetDocumentUrl(int documentId, string storeLocation = null);

        /// <summary>
        /// Same as the id overload but takes a loaded Document. storeLocation is optional here too
        /// and defaults to null.
        /// </summary>
        string GetDocumentUrl(Document document, string storeLocation = null);

        string GetDocumentLocalPath(Document document, string fileName, string documentsDirectoryPath = null);

        Document InsertDocument(byte[] documentBinary, string mimeType, string displayName, string fileName, bool isNew = true);

        /// <summary>
        /// Replaces an existing document by its id and returns a Document, which callers can use
        /// after the update.
        /// </summary>
        Document UpdateDocument(int documentId, byte[] documentBinary, string mimeType, string displayName, string fileName, bool isNew = true);

        void UpdateDocumentFolderNumber(Document document, string folderNumber);

        void DeleteDocument(Document document);

        void DeleteDocument(int documentId);

        Document GetDocumentById(int id);

        IList<Document> GetDocumentsByIds(int[] ids);

        /// <summary>
        /// pageSize defaults to int.MaxValue, so a call with no arguments asks for every document
        /// on page 0.
        /// </summary>
        IPagedList<Document> GetDocuments(int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Gets or sets a value indicating whether store documents in a database
        /// </summary>
        bool StoreInDb { get; set; }
    }
}
