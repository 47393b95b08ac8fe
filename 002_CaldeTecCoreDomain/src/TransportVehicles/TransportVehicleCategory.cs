/*
 * Vehicle category with a code, a description and a required vehicle class, plus soft-delete and
 * audit fields. Its pallets collection is created empty on first read.
 */
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleCategory : BaseEntity
    {
        private ICollection<VehicleCategoryPallets> _pallets;

        public string CategoryCode { get; set; }
        public string CategoryDescription { get; set; }
        public int TransportVehicleClassId { get; set; }
        public virtual TransportVehicleClass TransportVehicleClass { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int AddedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public bool IsDeleted { get; set; }
        public virtual User AddedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
        public virtual ICollection<VehicleCategoryPallets> Pallets
        {
            // Never returns null: a missing or nulled list is replaced by a new empty List, and
            // only this class or a subclass can assign it.
            get => _pallets ?? (_pallets = new List<VehicleCategoryPallets>());
            protected set => _pallets = value;
        }
    }
}
