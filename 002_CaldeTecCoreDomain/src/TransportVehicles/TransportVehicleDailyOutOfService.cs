using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    /// <summary>
    /// A day a vehicle will not work, with the status it has on that day; clearance balances count
    /// such days.
    /// </summary>
    public class TransportVehicleDailyOutOfService : BaseEntity
    {
        /// <summary>
        /// Araç - Id
        /// </summary>
        public int TransportVehicleId { get; set; }
        /// <summary>
        /// Çalışılmayacak Tarih
        /// </summary>
        public DateTime NonWorkingDate { get; set; }
        /// <summary>
        /// Araç Durumu - Id
        /// </summary>
        public int TransportVehicleStatusId { get; set; }
        /// <summary>
        /// Açıklama
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// Oluşturma Tarihi
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Güncelleme Tarihi
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Kaydı oluşturan kullanıcı - Id
        /// </summary>
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Kaydı güncelleyen Kullanıcı - Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }

        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual TransportVehicleStatus TransportVehicleStatus { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

    }
}
