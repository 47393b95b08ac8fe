/*
 * Represents a clearance for one customer and warehouse within a company over a date range. It
 * carries a transfer count, a total amount, approval data and a status code. Three lazily created
 * collections hold the warehouses, regions and transport orders it covers.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Customers
{
    public class CustomerClearance : BaseEntity
    {
        public int CompanyId { get; set; }
        public int CustomerId { get; set; }
        public int WarehouseId { get; set; }

        public DateTime CustomerClearanceDate { get; set; }
        /// <summary>
        /// ClearanceFromDate and ClearanceToDate bound the period. Nothing here checks that the
        /// start comes before the end.
        /// </summary>
        public DateTime ClearanceFromDate { get; set; }
        public DateTime ClearanceToDate { get; set; }

        public int TotalTransferCount { get; set; }
        public decimal TotalClearanceAmount { get; set; }

        public int CreatedByUserId { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// ApprovedDate and ApprovedByUserId are nullable, so they can stay empty while IsApproved
        /// is false. Nothing here keeps the three approval fields in step.
        /// </summary>
        public bool IsApproved { get; set; }
        public DateTime? ApprovedDate { get; set; }
        public int? ApprovedByUserId { get; set; }

        /// <summary>
        /// ClearanceStatus is a bare int. This type has no enum wrapper for it.
        /// </summary>
        public int ClearanceStatus { get; set; }

        public bool AutoDelete { get; set; }
        public bool ClearanceRunInSqlServer { get; set; }


        public virtual Company Company { get; set; }
        public virtual Customer Customer { get; set; }
        /// <summary>
        /// The Warehouse navigation is typed TransportDestination, as are the items in
        /// CustomerClearanceWarehouses.
        /// </summary>
        public virtual TransportDestination Warehouse { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User ApprovedByUser { get; set; }



        /// <summary>
        /// Each collection getter creates and stores an empty list on first read. A new clearance
        /// therefore reports zero warehouses, regions and orders instead of null.
        /// </summary>
        private ICollection<TransportDestination> _customerClearanceWarehouses;
        public virtual ICollection<TransportDestination> CustomerClearanceWarehouses
        {
            get => _customerClearanceWarehouses ?? (_customerClearanceWarehouses = new List<TransportDestination>());
            protected set => _customerClearanceWarehouses = value;
        }


        private ICollection<Region> _customerClearanceRegions;
        public virtual ICollection<Region> CustomerClearanceRegions
        {
            get => _customerClearanceRegions ?? (_customerClearanceRegions = new List<Region>());
            protected set => _customerClearanceRegions = value;
        }



        private ICollection<TransportOrder> _customerClearanceTransportOrders;
        public virtual ICollection<TransportOrder> CustomerClearanceTransportOrders
        {
            get => _customerClearanceTransportOrders ?? (_customerClearanceTransportOrders = new List<TransportOrder>());
            protected set => _customerClearanceTransportOrders = value;
        }
    }
}
