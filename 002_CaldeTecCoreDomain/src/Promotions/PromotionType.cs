using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Promotions
{
    /// <summary>
    /// Lookup for Promotion.PromotionTypeId. Deletion is a flag, so promotions that still reference
    /// a removed type keep a valid row.
    /// </summary>
    public class PromotionType : BaseEntity
    {
        /// <summary>
        /// Promosyon Tipi İsmi
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Silindi alanı
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Tarih
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Kullanıcı Id  
        /// </summary>
        public int CreadtedByUserId { get; set; }
        /// <summary>
        /// Kaydı Güncelleyen Tarih
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Kaydı Güncelleyen Kullanıcı Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        public virtual User CreadtedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
