namespace CaldeTec.Core.Domain.TransportVehicles
{
    /// <summary>
    /// Body type that belongs to one vehicle type, which also holds it in TransportVehicleBoxTypes.
    /// It has IsActive, IsStandart and IsDeleted flags.
    /// </summary>
    public class TransportVehicleBoxType : BaseEntity
    {
        // Taşıyıcı araç cinsinin Id'si
        public int TransportVehicleTypeId { get; set; }
        // Taşımada kullanılan kasa tipi açıklaması metinsel olarak
        public string BoxType { get; set; }
        // Kullanımda olup olmadığını kontrol etmek için kullanılacak property
        public bool IsActive { get; set; }
        // Standart bir entity mi kontrolü
        public bool IsStandart { get; set; }
        // Silinmiş mi
        public bool IsDeleted { get; set; }


        // Taşıyıcı araç cinsinin nesnesi
        public virtual TransportVehicleType TransportVehicleType { get; set; }
    }
}
