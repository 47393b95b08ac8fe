using System;

namespace CaldeTec.Core.Domain.Media
{
    /// <summary>
    /// Uploaded document; its bytes are kept in DocumentBinary or in a file under FolderNumber.
    /// </summary>
    public class Document : BaseEntity
    {
        public byte[] DocumentBinary { get; set; }
        public string MimeType { get; set; }
        public string DisplayName { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        public string FolderNumber { get; set; }
        public bool IsNew { get; set; }
        public DateTime UploadedOn { get; set; }
    }
}
