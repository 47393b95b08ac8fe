/*
 * Stores how many pallets a vehicle category can carry.
 */
namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class VehicleCategoryPallets : BaseEntity
    {
        // Araç Kategori Id
        public int TransportVehicleCategoryId { get; set; }
        // Taşıyabilecği palet sayısı
        public int PalletCount { get; set; }
        public TransportVehicleCategory TransportVehicleCategory { get; set; }
    }
}
