using TelneRen.Abstract;
using TelneRen.Concrete.Enums;

namespace TelneRen.Concrete
{
    /// <summary>
    /// Freight data in caller-facing names. The wire form is YukBilgileriInput.
    /// </summary>
    public class UETDSFreight : IUETDSFreight
    {
        /// UETDS service parameters properties
        public TransportationTypeCode TransportationTypeCode { get; set; }
        /// <summary>
        /// Tax numbers are strings, so leading zeros survive.
        /// </summary>
        public string SenderTaxNumber { get; set; }
        public string SenderName { get; set; }
        public string ReceiverTaxNumber { get; set; }
        public string ReceiverName { get; set; }
        /// <summary>
        /// ISO 3166 Alpha 3 - 3 sayılı Uluslararası Ülke Kodu Standardı - https://www.iso.org/obp/ui/#search/code/ (Turkey for TUR)
        /// 883 ID'ye sahip Coğrafi veri değerinden alınmalı
        /// </summary>
        public string LoadingCountryCode { get; set; }
        /// <summary>
        /// Coğrafi veri MernisId'si
        /// Yükleme l içi seçili ise il'in MernisNo bilgisi
        /// Yükleme ilçesi seçili ise ilçenin MernisNo bilgisi
        /// </summary>
        public int LoadingCityCode { get; set; }
        /// <summary>
        /// Coğrafi veri MernisId'si
        /// Yükleme l içi seçili ise il'in MernisNo bilgisi
        /// Yükleme ilçesi seçili ise ilçenin MernisNo bilgisi
        /// </summary>
        public int LoadingDistrictCode { get; set; }
        /// <summary>
        /// ISO 3166 Alpha 3 - 3 sayılı Uluslararası Ülke Kodu Standardı - https://www.iso.org/obp/ui/#search/code/ (Turkey for TUR)
        /// 883 ID'ye sahip Coğrafi veri değerinden alınmalı
        /// </summary>
        public string UnloadingCountryCode { get; set; }
        /// <summary>
        /// Coğrafi veri MernisId'si
        /// Boşaltma İl seçili ise il'in MernisNo bilgisi
        /// Boşaltma ilçesi seçili ise ilçenin MernisNo bilgisi
        /// </summary>
        public int UnloadingCityCode { get; set; }
        /// <summary>
        /// Coğrafi veri MernisId'si
        /// Boşaltma İl seçili ise il'in MernisNo bilgisi
        /// Boşaltma ilçesi seçili ise ilçenin MernisNo bilgisi
        /// </summary>
        public int UnloadingDistrictCode { get; set; }
        /// <summary>
        /// Format -> yyyy-MM-dd
        /// </summary>
        public string LoadingDate { get; set; }
        /// <summary>
        /// Format -> HH:mm
        /// </summary>
        public string LoadingTime { get; set; }
        /// <summary>
        /// Format -> yyyy-MM-dd
        /// </summary>
        public string UnloadingDate { get; set; }
        /// <summary>
        /// Format -> HH:mm
        /// </summary>
        public string UnloadingTime { get; set; }
        /// <summary>
        /// Genel dış ticaret sınıflandırılmasına ilişkin ekli (1) sayılı cetvelde yer alan ve bu Tebliğ hükümlerine göre taşıma konusu yüklerden, sadece konteyner ve taşıma işleminde kullanılan muadili cihazlar ile boş dorse, römork ve yarı römorkun sınıflandırılmasında kullanılırlar.
        /// 883 ID'ye sahip Coğrafi veri değerinden alınmalı
        /// </summary>
        public FreightType FreightType { get; set; }
        /// <summary>
        /// freightType = 0003 (Diğer) seçili ise string.Empty gönderilmesi gerekiyor.
        /// freightType = 0002 (Konteyner) seçili ise string.Empty gönderilmesi gerekiyor.
        /// freightType = 3 |4 |5 ise string.Empty gönderilmesi gerekiyor.
        /// </summary>
        public string FreightTypeOtherDescription { get; set; }
        /// <summary>
        /// Genel dış ticaret sınıflandırılmasına ilişkin ekli (1) sayılı cetvelde yer alan ve bu Tebliğ hükümlerine göre taşıma konusu yüklerden, sadece konteyner ve taşıma işleminde kullanılan muadili cihazlar ile boş dorse, römork ve yarı römorkun sınıflandırılmasında kullanılırlar.
        /// 892 ID'ye sahip Coğrafi veri değerinden alınmalı
        /// </summary>
        public FreightQuantityUnit FreightQuantityUnit { get; set; }
        /// <summary>
        /// Kept as a string, so number formatting is left to the caller and the validator.
        /// </summary>
        public string FreightQuantity { get; set; }
        /// <summary>
        /// Checker : IsNumeric()
        /// DataBase:
        /// Select DANGEROUS_MATERIAL_ID, DANGEROUS_MATERIAL_NAME from
        /// LIST_DANGEROUS_MATERIAL
        /// </summary>
        public string UNId { get; set; }

        /// <summary>
        /// Checker : sayı olmalı
        /// https://ulastirmabilgi.uab.gov.tr/resmi_gazete/resmi_gazete_detay/240
        /// Pdf üzerinde EK-5 Taşınan Tehlikeli Madde Numarası ve Uygun Taşıma Şekli alanına denk gelen alan
        /// VERTION 2.5 bilgi yoktur!
        /// Select DANGEROUS_MATERIAL_ID, DANGEROUS_MATERIAL_NAME from LIST_DANGEROUS_MATERIAL
        /// </summary>
        public string DangerousMaterialTransportationType { get; set; }
        /// <summary>
        /// The caller's own freight reference.
        /// </summary>
        public string FirmFreightNumber { get; set; }
        public string ExamptionType { get; set; }
    }
}
