using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Transport;
using System;

namespace CaldeTec.Core.Domain.TransportOrders
{
    /// <summary>
    /// Araçların İş Emirlerindeki Boşaltma noktalarını tutan tablo sınıfı
    /// </summary>
    public class TransportOrderVehicleRoute:BaseEntity
    {
        /// <summary>
        /// İş Emri Id
        /// </summary>
        public int TransportOrderId { get; set; }
        /// <summary>
        /// İş Emri Araç Id
        /// </summary>
        public int TransportOrderVehicleId { get; set; }
        /// <summary>
        /// Boşaltma Noktası Id
        /// </summary>
        public int TransportRequestDestinationId { get; set; }
        public int TransportStatusId { get; set; }
        public string DeliveryNumber { get; set; }
        /// <summary>
        /// Soft-delete flag that defaults to false, so a newly built route row counts as live until
        /// it is explicitly marked deleted.
        /// </summary>
        public bool IsDeleted { get; set; } = false;
        /// <summary>
        /// Kayıt Güncenleme Tarihi
        /// </summary>
        public DateTime? RecordUpdateDate { get; set; }
        /// <summary>
        /// Each virtual navigation below matches the id property of the same name above, and being
        /// virtual it can be overridden for lazy loading; keep each id and its navigation in step.
        /// </summary>
        public virtual TransportOrder TransportOrder { get; set; }
        public virtual TransportOrderVehicle TransportOrderVehicle { get; set; }
        public virtual TransportRequestDestination TransportRequestDestination { get; set; }
        public virtual TransportStatus TransportStatus { get; set; }

    }
}
