using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportRequests
{
    /// <summary>
    /// Taşıma talebi dosya tipi 
    /// </summary>
    public class TransportRequestFileType : BaseEntity
    {
        /// <summary>
        /// Açıklama
        /// </summary>
        public string FileTypeDescription { get; set; }
        /// <summary>
        /// Aktif-Pasif durumu
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// 'true' ise offer templates taşıma talebi dosyalarından biri.
        /// 'false' ise offer templates taşıma talebi dosyalarından biri değil.
        /// </summary>
        public bool IsOfferTemplate { get; set; }
        /// <summary>
        /// Kayıt tarihi
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Kaydeden User Id
        /// </summary>
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Son Güncelleme tarihi
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Son Güncelleyen User Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }


        /// <summary>
        /// Kaydeden User
        /// </summary>
        public virtual User CreatedByUser { get; set; }
        /// <summary>
        /// Son Güncelleyen User
        /// </summary>
        public virtual User LastUpdatedByUser { get; set; }
    }
}
