using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportRequests
{
    /// <summary>
    /// Taşıma talebi dosyaları 
    /// </summary>
    public class TransportRequestFile : BaseEntity
    {
        /// <summary>
        /// Taşıma talebi Id
        /// </summary>
        public int TransportRequestId { get; set; }
        /// <summary>
        /// Document Id
        /// </summary>
        public int DocumentId { get; set; }
        /// <summary>
        /// Yükleyen User Id
        /// </summary>
        public int UserId { get; set; }
        /// <summary>
        /// Taşıma talebi dosya tipi Id
        /// </summary>
        public int TransportRequestFileTypeId { get; set; }
        /// <summary>
        /// Açıklama
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Yükleme Tarihi
        /// </summary>
        public DateTime UploadedOn { get; set; }
        /// <summary>
        /// Silindi mi
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Silinme Tarihi
        /// </summary>
        public DateTime? DeletedDate { get; set; }
        /// <summary>
        /// Sile User Id
        /// </summary>
        public int? DeletedByUserId { get; set; }


        /// <summary>
        /// Taşıma talebi
        /// </summary>
        public virtual TransportRequest TransportRequest { get; set; }
        /// <summary>
        /// Document
        /// </summary>
        public virtual Document Document { get; set; }
        /// <summary>
        /// Yükleyen User
        /// </summary>
        public virtual User User { get; set; }
        /// <summary>
        /// Taşıma talebi dosya tipi
        /// </summary>
        public virtual TransportRequestFileType TransportRequestFileType { get; set; }
        /// <summary>
        /// Silen User
        /// </summary>
        public virtual User DeletedByUser { get; set; }
    }
}
