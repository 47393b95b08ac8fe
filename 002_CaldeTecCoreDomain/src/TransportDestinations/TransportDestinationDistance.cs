/*
 * Defines the distance between a begin and an end transport destination as given by one distance
 * provider, valid between two dates, with audit fields. Both destination ids point into
 * TransportDestination through separate navigation properties.
 */
using System;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.TransportDestinations
{
    public class TransportDestinationDistance:BaseEntity
    {
        public int BeginTransportDestinationId { get; set; }
        public int EndTransportDestinationId { get; set; }
        /// <summary>
        /// Its navigation is TransportDestinationDistanceProvider below, not a property named
        /// DistanceProvider.
        /// </summary>
        public int DistanceProviderId { get; set; }
        public decimal DistanceAmount { get; set; }
        /// <summary>
        /// Both validity dates are required. An end date that is never set holds DateTime.MinValue,
        /// which is earlier than any start date that was set.
        /// </summary>
        public DateTime ValidityStartDate { get; set; }
        public DateTime ValidityEndDate { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Tarih
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Kullanıcı Id  
        /// </summary>
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Kaydı Güncelleyen Tarih
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Kaydı Güncelleyen Kullanıcı Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        public virtual TransportDestination BeginTransportDestination { get; set; }
        public virtual TransportDestination EndTransportDestination { get; set; }
        public virtual TransportDestinationDistanceProvider TransportDestinationDistanceProvider { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
