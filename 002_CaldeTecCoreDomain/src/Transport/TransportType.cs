using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Transport
{
    /// <summary>
    /// Kind of transport; UetdsCode is sent to the registry and IsHazardous marks dangerous goods.
    /// </summary>
    public class TransportType : BaseEntity
    {
        /// <summary>
        /// Ad
        /// </summary>
        public string TransportTypeName { get; set; } 
        /// <summary>
        /// Uetds kodu
        /// </summary>
        public string UetdsCode { get; set; }
        /// <summary>
        /// Varsayılan
        /// </summary>
        public bool IsDefault { get; set; } 

        /// <summary>
        /// Silinmiş mi?
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Açıklama alanı var mı?
        /// </summary>
        public bool IsDescriptionField { get; set; }
        /// <summary>
        /// Tehlikeli madde mi?
        /// </summary>
        public bool IsHazardous { get; set; } //Tehlikeli Madde
        /// <summary>
        /// Oluşturma Tarihi
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Güncelleme Tarihi
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Kullanıcı
        /// </summary>
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Kaydı Güncelleyen Kullanıcı
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        /// <summary>
        /// Oluşturan Kullanıcı
        /// </summary>
        public virtual User CreatedByUser { get; set; }
        /// <summary>
        /// Güncelleyen Kullanıcı
        /// </summary>
        public virtual User LastUpdatedByUser { get; set; }
    }
}
