namespace CaldeTec.Core.Domain.Transport
{
    /// <summary>
    /// Workflow state of a transport; StatusSequence orders the states, and the loading, unloading
    /// and completed flags mark which step each one represents.
    /// </summary>
    public class TransportStatus : BaseEntity
    {
        /// <summary>
        /// Durum Açıklaması
        /// </summary>
        public string TransportStatusDescription { get; set; }
        /// <summary>
        /// Varsayılan Durum mu?
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// Yükleme Durumu mu?
        /// </summary>
        public bool IsLoadingStatus { get; set; }
        /// <summary>
        /// Boşaltma Durumu mu?
        /// </summary>
        public bool IsUnloadingStatus { get; set; }
        /// <summary>
        /// Tamamlanmış Durum mu?
        /// </summary>
        public bool IsCompletedStatus { get; set; }
        /// <summary>
        /// Sıra
        /// </summary>
        public int StatusSequence { get; set; } //Sıra
        /// <summary>
        /// Yükleme için kullanılıyor mu?
        /// </summary>
        public bool IsForLoading { get; set; } //Yükleme
        /// <summary>
        /// Boşaltma için kullanılıyor mu?
        /// </summary>
        public bool IsForUnloading { get; set; } //Boşaltma
        /// <summary>
        /// Aktif mi?
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Standart mı?
        /// </summary>
        public bool IsStandart { get; set; } //Standart
    }
}
