using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    /// <summary>
    /// Vehicle type with its capacity figures and the box types that belong to it.
    /// </summary>
    public class TransportVehicleType : BaseEntity
    {
        /// <summary>
        /// Backing field for TransportVehicleBoxTypes. It stays null until the first read creates
        /// it.
        /// </summary>
        private ICollection<TransportVehicleBoxType> _transportVehicleBoxTypes;

        // Taşıyıcı araç cinsi açıklaması metinsel olarak
        public string VehicleTypeDescription { get; set; }
        /// <summary>
        /// Taşıyıcı aracın kapasite hesaplama verisi küp olarak bilgisi
        /// </summary>
        public decimal CapacityVolumeM3 { get; set; }
        /// <summary>
        /// Taşıyıcı aracın kapasite hesaplama verisi ton olarak bilgisi
        /// </summary>
        public decimal CapacityWeightTon { get; set; }
        /// <summary>
        /// Taşıyıcı aracın aktif-pasif durumu
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Bu taşıyıcı aracın standart olarak oluşturulmuş verilerden biri olup olmadığını kontrol eden property
        /// </summary>
        public bool IsStandart { get; set; }
        // Taşıyıcı araç tipi, veri bütünlüğünün korunması ve standart kayıtların silinmemesi için sanal olarak silebilmek için kullanılacak
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Never returns null. The first read stores an empty list, so box types added to it are
        /// kept on this instance.
        /// </summary>
        public virtual ICollection<TransportVehicleBoxType> TransportVehicleBoxTypes
        {
            // Returns the stored list, or creates, stores and returns an empty one when none
            // exists yet.
            get { return _transportVehicleBoxTypes ?? (_transportVehicleBoxTypes = new List<TransportVehicleBoxType>()); }
            // Protected: outside code can change the contents but cannot replace the list. A null
            // assigned here becomes an empty list on the next read.
            protected set { _transportVehicleBoxTypes = value; }
        }
    }
}
