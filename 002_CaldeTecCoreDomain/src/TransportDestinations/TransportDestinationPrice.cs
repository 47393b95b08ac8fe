/*
 * Defines a price and kilometer figure for a pair of loading and unloading destinations under a
 * required vehicle category, with soft-delete and audit fields. Both destination ids point into
 * TransportDestination through LoadingDestination and UnloadingDestination.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportDestinations
{
    public class TransportDestinationPrice:BaseEntity
    {
        public int LoadingDestinationId { get; set; }
        public int UnloadingDestinationId { get; set; }
        /// <summary>
        /// Required here, unlike the nullable category ids in the bonus and promotion classes.
        /// </summary>
        public int TransportVehicleCategoryId { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Whole kilometers stored as an int beside a decimal Price, so a 12.5 km route has to be
        /// rounded to fit.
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
        public virtual TransportDestination LoadingDestination { get; set; }
        public virtual TransportDestination UnloadingDestination { get; set; }
        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }    
    }
}
