/*
 * Defines a price and kilometer figure from a transport destination to a city, with an optional
 * carrier company, a soft-delete flag and audit fields.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportDestinations
{
    public class TransportDestinationCityPrice : BaseEntity
    {
        public int TransportDestinationId { get; set; }
        public int CityId { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Whole kilometers stored as an int, beside a decimal Price.
        /// </summary>
        public int Kilometers { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Tarih
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Kullanıcı Id  
        /// </summary>
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Kaydı Güncelleyen Kullanıcı Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        /// <summary>
        /// Nullable carrier id. Its navigation is CarrierCompany, written as Companies.Company
        /// because this file has no using for that namespace.
        /// </summary>
        public int? CarrierId { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
        public virtual City City { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
        public virtual Companies.Company CarrierCompany { get; set; }
    }
}
