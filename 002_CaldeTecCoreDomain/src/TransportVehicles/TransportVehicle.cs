using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.TransportVehicles.Constants;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vehicles;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    /// <summary>
    /// Vehicle record. The collection properties never return null: the first read creates an empty
    /// list and keeps it.
    /// </summary>
    public class TransportVehicle : BaseEntity
    {
        /// <summary>
        /// Backing field for TransportVehicleOutOfServiceData. It stays null until the getter or
        /// the protected setter fills it.
        /// </summary>
        private ICollection<TransportVehicleDailyOutOfService> _transportVehicleOutOfServiceData;

        /// <summary>
        /// Backing field for TransportVehicleDestinations, created on first read.
        /// </summary>
        private ICollection<TransportVehicleDestination> _transportVehicleDestinations;

        /// <summary>
        /// Backing field for TransportVehicleCurrentAccounts, created on first read.
        /// </summary>
        private ICollection<TransportVehicleCurrentAccount> _transportVehicleCurrentAccounts;

        /// <summary>
        /// Backing field for TransportVehicleExpenses, created on first read.
        /// </summary>
        private ICollection<TransportVehicleExpense> _transportVehicleExpenses;

        /// <summary>
        /// Backing field for TransportVehicleTrailers, created on first read.
        /// </summary>
        private ICollection<TransportVehicleTrailer> _transportVehicleTrailers;

        /// <summary>
        /// Nesneyi klonlar
        /// </summary>
        /// <returns></returns>
        public TransportVehicle Clone()
        {
            // The copy carries only the listed scalar fields, and some are not copied as they
            // stand. IsDeleted is always false, so cloning a deleted vehicle gives a live record.
            // RecordUpdateDate and VehicleEntryDate are set to the current local time, not taken
            // from the source. VehicleLeaveDate and LeaveReason are not copied and stay null. No
            // navigation property or collection is set, so the copy starts with empty
            // destinations, trailers, expenses, current accounts and out-of-service data. Any new
            // scalar property added to this class must be added here too, or the copy will
            // silently get its default value.
            return new TransportVehicle()
            {
                CompanyId = CompanyId,
                DriverUserId = DriverUserId,
                TransportVehicleTypeId = TransportVehicleTypeId,
                TransportVehicleBoxTypeId = TransportVehicleBoxTypeId,
                VehiclePlateNumber = VehiclePlateNumber,
                VehicleNote = VehicleNote,
                VehicleAddedDate = VehicleAddedDate,
                AddedByUserId = AddedByUserId,
                IsDeleted = false,
                RecordUpdateDate = DateTime.Now,
                VehicleOwnershipId = VehicleOwnershipId,
                TransportVehicleStatusId = TransportVehicleStatusId,
                ModelYear = ModelYear,
                VehicleModelName = VehicleModelName,
                TransportVehicleCategoryId = TransportVehicleCategoryId,
                AxleCount = AxleCount,
                TransportVehicleLicenseOwnerId = TransportVehicleLicenseOwnerId,
                VehicleLegacySystemId = VehicleLegacySystemId,
                EngineNumber = EngineNumber,
                ChassisNumber = ChassisNumber,
                TransportVehicleFuelTypeId = TransportVehicleFuelTypeId,
                ChassisOwnershipTypeId = ChassisOwnershipTypeId,
                AirConOwnershipTypeId = AirConOwnershipTypeId,
                LiftOwnershipTypeId = LiftOwnershipTypeId,
                TollTypeId = TollTypeId,
                TollDeviceNumber = TollDeviceNumber,
                VehicleKm = VehicleKm,
                TyreSize1 = TyreSize1,
                TyreSize2 = TyreSize2,
                EngineVolume = EngineVolume,
                IsPassengerVehicle = IsPassengerVehicle,
                IsServiceVehicle = IsServiceVehicle,
                VehicleEntryDate = DateTime.Now,
                IsActive = IsActive,
                TransportVehicleClassId = TransportVehicleClassId,
                IsDigitalTachograph = IsDigitalTachograph,
                VehicleBrandId = VehicleBrandId,
                VehicleBrandModelId = VehicleBrandModelId,
                TransportVehicleTillTypeId = TransportVehicleTillTypeId,
                TransportVehicleTillTypeModel = TransportVehicleTillTypeModel,
                TransportVehicleTillTypeYear = TransportVehicleTillTypeYear,
                TransportVehicleClimateTypeId = TransportVehicleClimateTypeId,
                TransportVehicleClimateTypeModel = TransportVehicleClimateTypeModel,
                TransportVehicleClimateTypeYear = TransportVehicleClimateTypeYear,
                TransportVehicleLiftTypeId = TransportVehicleLiftTypeId,
                TransportVehicleLiftTypeModel = TransportVehicleLiftTypeModel,
                TransportVehicleLiftTypeYear = TransportVehicleLiftTypeYear,
                TrafficInsuranceEndDate = TrafficInsuranceEndDate,
                TrafficInsuranceCompanyId = TrafficInsuranceCompanyId,
                TrafficInsuranceLicenceOwnerId = TrafficInsuranceLicenceOwnerId,
                InsuranceEndDate = InsuranceEndDate,
                InsuranceCompanyId = InsuranceCompanyId,
                InsuranceLicenceOwnerId = InsuranceLicenceOwnerId,
                CommodityEndDate = CommodityEndDate,
                CommodityInsuranceCompanyId = CommodityInsuranceCompanyId,
                CommodityLicenceOwnerId = CommodityLicenceOwnerId,
                VehicleInspectionEndDate = VehicleInspectionEndDate,
                VehicleInspectionInsuranceCompanyId = VehicleInspectionInsuranceCompanyId,
                VehicleInspectionLicenceOwnerId = VehicleInspectionLicenceOwnerId,
                IsTachographUndertaking = IsTachographUndertaking
            };
        }

        #region Properties
        /// <summary>
        /// Araç sahibi firmanın Id'si
        /// </summary>
        public int CompanyId { get; set; }
        /// <summary>
        /// SÜrücü personeli id'si (Tipi sürücü olan kullanıcı)
        /// </summary>
        public int DriverUserId { get; set; }
        /// <summary>
        /// Taşıma aracı tipinin Id'si
        /// </summary>
        public int TransportVehicleTypeId { get; set; }
        /// <summary>
        /// Taşır birimi kasa tipinin Id'si
        /// </summary>
        public int TransportVehicleBoxTypeId { get; set; }
        /// <summary>
        /// Plakanın metinsel tanımı
        /// </summary>
        public string VehiclePlateNumber { get; set; }
        /// <summary>
        /// Taşıma biriminin notları
        /// </summary>
        public string VehicleNote { get; set; }
        /// <summary>
        /// Taşıma aracının kayda geçirilme tarihi
        /// </summary>
        public DateTime VehicleAddedDate { get; set; }
        /// <summary>
        /// Aracı kayda geçiren personelin Id'si
        /// </summary>
        public int AddedByUserId { get; set; }
        /// <summary>
        /// Aracın veri bütünlüğü açısından silinmiş olduğunu anlayabilmemiz için kullanncağımız, kullnıcı arayüzlerinde gösterilmeyecek verileri süzmemize yarayacak property
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Aracın son güncellenme tarihi
        /// </summary>
        public DateTime? RecordUpdateDate { get; set; }
        /// <summary>
        /// Aracın sahiplik tipinin Id'si (Mülk, Kiralık, Firmaya Ait, Firmanın Aracı)
        /// </summary>
        public int VehicleOwnershipId { get; set; }
        /// <summary>
        /// Aracın Durumunun Id'si
        /// </summary>
        public int TransportVehicleStatusId { get; set; }
        /// <summary>
        /// Aracın model yılı
        /// </summary>
        public int ModelYear { get; set; }
        /// <summary>Aracın model ismi
        /// </summary>
        public string VehicleModelName { get; set; }
        /// <summary>
        /// Aracın kategorisinin Id'si
        /// </summary>
        public int TransportVehicleCategoryId { get; set; }
        /// <summary>
        /// Aracın Dingil Sayısı
        /// </summary>
        public int? AxleCount { get; set; }
        /// <summary>
        /// Aracın Ruhsat sahibi Id'si
        /// </summary>
        public int? TransportVehicleLicenseOwnerId { get; set; }
        /// <summary>
        /// Aracın eski sistemdeki bilgi bankasındaki Id'si
        /// </summary>
        public int? VehicleLegacySystemId { get; set; }
        /// <summary>
        /// Aracın Motor Numarası
        /// </summary>
        public string EngineNumber { get; set; }
        /// <summary>
        /// Aracın chassis numarası
        /// </summary>
        public string ChassisNumber { get; set; }
        /// <summary>
        /// Aracın yakıt tipinin Id'si
        /// </summary>
        public int TransportVehicleFuelTypeId { get; set; }
        /// <summary>
        /// Aracın şasi sahilik tipinin Id'si
        /// </summary>
        public int ChassisOwnershipTypeId { get; set; }
        /// <summary>
        /// Aracın klima sahiplik tipinin Id'si
        /// </summary>
        public int AirConOwnershipTypeId { get; set; }
        /// <summary>
        /// Aracın asansör sahiplik tipinin Id'si
        /// </summary>
        public int LiftOwnershipTypeId { get; set; }
        /// <summary>
        /// Aracın geçiş tipinin Id'si
        /// </summary>
        public int? TollTypeId { get; set; }
        /// <summary>
        /// Aracın geçiş aparatı numarası
        /// </summary>
        public string TollDeviceNumber { get; set; }
        /// <summary>
        /// Aracın girişinde okunan KM bilgisi
        /// </summary>
        public int VehicleKm { get; set; }
        /// <summary>
        /// Aracın ön tekerlek ölçüleri
        /// </summary>
        public string TyreSize1 { get; set; }
        /// <summary>
        /// Aracın arka tekerlek ölçüleri
        /// </summary>
        public string TyreSize2 { get; set; }
        /// <summary>
        /// Aracın silindir hacmi değeri (motor gücü)
        /// </summary>
        public int? EngineVolume { get; set; }
        /// <summary>
        /// Aracın kişi taşıyan araç olarak işaretlenmiş olup olmadığını belirten değer
        /// </summary>
        public bool IsPassengerVehicle { get; set; }
        /// <summary>
        /// Aracın servis aracı olarak işaretlenip işaretlenmediğini belirten değer
        /// </summary>
        public bool IsServiceVehicle { get; set; }
        /// <summary>
        /// Aracın servis giriş tarihi (En son servis girişine alındığı tarih)
        /// </summary>
        public DateTime? VehicleEntryDate { get; set; }
        /// <summary>
        /// Aracın servisten çıkış tarihi (En son servisten çıktığı tarih)
        /// </summary>
        public DateTime? VehicleLeaveDate { get; set; }
        /// <summary>
        /// Aracın servisten çıkış nedeni (Açıklama, en son servisten çıktığı zaman)
        /// </summary>
        public string LeaveReason { get; set; }
        /// <summary>
        /// Aracın aktif-pasif durumu
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Taşıma aracının class tipinin Id'si
        /// </summary>
        public int TransportVehicleClassId { get; set; }
        /// <summary>
        /// Aracın dijital takograf içerip içermediğini anlamak için bir alan katıldı, geriye dönük çekim durumları olursa eski sistmdeki variance bilgisi alınacak
        /// </summary>
        public bool IsDigitalTachograph { get; set; }
        /// <summary>
        /// Aracın Marka Id'si
        /// </summary>
        public int? VehicleBrandId { get; set; }
        /// <summary>
        /// Aracın marka model Id'si
        /// </summary>
        public int? VehicleBrandModelId { get; set; }
        /// <summary>
        /// Aracın tente tipinin Id'si
        /// </summary>
        public int? TransportVehicleTillTypeId { get; set; }
        /// <summary>
        /// Aracın tente modeli
        /// </summary>
        public string TransportVehicleTillTypeModel { get; set; }
        /// <summary>
        /// Aracın tente model yılı
        /// </summary>
        public int? TransportVehicleTillTypeYear { get; set; }
        /// <summary>
        /// Aracın klima tipinin Id'si
        /// </summary>
        public int? TransportVehicleClimateTypeId { get; set; }
        /// <summary>
        /// Aracın klima modeli
        /// </summary>
        public string TransportVehicleClimateTypeModel { get; set; }
        /// <summary>
        /// Aracın klima model yılı
        /// </summary>
        public int? TransportVehicleClimateTypeYear { get; set; }
        /// <summary>
        /// Aracın lift tipinin Id'si
        /// </summary>
        public int? TransportVehicleLiftTypeId { get; set; }
        /// <summary>
        /// Aracın lift modeli
        /// </summary>
        public string TransportVehicleLiftTypeModel { get; set; }
        /// <summary>
        /// Aracın lift model yılı
        /// </summary>
        public int? TransportVehicleLiftTypeYear { get; set; }
        /// <summary>
        /// Aracın trafik sigortasının son geçerlilik tarihi
        /// </summary>
        public DateTime? TrafficInsuranceEndDate { get; set; }
        /// <summary>
        /// Aracın trafik sigortasının sigorta şirketi Id'si
        /// </summary>
        public int? TrafficInsuranceCompanyId { get; set; }
        /// <summary>
        /// Aracın trafik sigortasının ruhsat sahibi Id'si
        /// </summary>
        public int? TrafficInsuranceLicenceOwnerId { get; set; }
        /// <summary>
        /// Aracın kasko sigortasının son geçerlilik tarihi
        /// </summary>
        public DateTime? InsuranceEndDate { get; set; }
        /// <summary>
        /// Aracın kasko sigortasının sigorta şirketi Id'si
        /// </summary>
        public int? InsuranceCompanyId { get; set; }
        /// <summary>
        /// Aracın kasko sigortasının ruhsat sahibi Id'si
        /// </summary>
        public int? InsuranceLicenceOwnerId { get; set; }
        /// <summary>
        /// Aracın emtea sigortasının son geçerlilik tarihi
        /// </summary>
        public DateTime? CommodityEndDate { get; set; }
        /// <summary>
        /// Aracın emtea sigortasının sigorta şirketi Id'si
        /// </summary>
        public int? CommodityInsuranceCompanyId { get; set; }
        /// <summary>
        /// Aracın emtea sigortasının ruhsat sahibi Id'si
        /// </summary>
        public int? CommodityLicenceOwnerId { get; set; }
        /// <summary>
        /// Aracın muayene tarihi
        /// </summary>
        public DateTime? VehicleInspectionEndDate { get; set; }
        /// <summary>
        /// Aracın muayene sigortasının sigorta şirketi Id'si
        /// </summary>
        public int? VehicleInspectionInsuranceCompanyId { get; set; }
        /// <summary>
        /// Aracın muayene sigortasının ruhsat sahibi Id'si
        /// </summary>
        public int? VehicleInspectionLicenceOwnerId { get; set; }
        /// <summary>
        /// Takograf taahhütnamesi var mı?
        /// </summary>
        public bool? IsTachographUndertaking { get; set; }
        #endregion Properties

        #region Navigation Properties
        /// <summary>
        /// Taşıma aracının sahibi firmanın nesnesi
        /// </summary>
        public virtual Company Company { get; set; }
        /// <summary>
        /// Sürücü personeli nesnesi (Tipi sürücü olan kullanıcı)
        /// </summary>
        public virtual User DriverUser { get; set; }
        /// <summary>
        /// Taşıma aracının tipinin nesnesi
        /// </summary>
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        /// <summary>
        /// Taşımada kullanılan kasa tipinin nesnesi
        /// </summary>
        public virtual TransportVehicleBoxType TransportVehicleBoxType { get; set; }
        /// <summary>
        /// Aracı kayda geçiren personelin nesnesi
        /// </summary>
        public virtual User AddedByUser { get; set; }
        /// <summary>
        /// Aracın sahiplik tipinin nesnesi
        /// </summary>
        public virtual VehicleOwnership VehicleOwnership { get; set; }
        /// <summary>
        /// Taşıma aracının durumunun nesnesi
        /// </summary>
        public virtual TransportVehicleStatus TransportVehicleStatus { get; set; }
        /// <summary>
        /// Taşıma aracının out of service nesneleri
        /// </summary>
        public virtual ICollection<TransportVehicleDailyOutOfService> TransportVehicleOutOfServiceData
        {
            // Reading this property has a side effect: the first read creates the list, so
            // afterwards the field is no longer null.
            get
            {
                // The ?? assignment creates and stores a new empty list only when the field is
                // null. Later reads return the same instance, so items added to it are kept.
                return _transportVehicleOutOfServiceData ?? (_transportVehicleOutOfServiceData =
                    new List<TransportVehicleDailyOutOfService>());
            }
            // Protected, so outside code cannot replace the collection, only change its contents.
            // A subclass or proxy can still assign it.
            protected set
            {
                // Assigning null here is not kept visible: the next get replaces it with a new
                // empty list.
                _transportVehicleOutOfServiceData = value;
            }
        }
        /// <summary>
        /// Taşıma aracının destination nesneleri
        /// </summary>
        public virtual ICollection<TransportVehicleDestination> TransportVehicleDestinations
        {
            // First read creates and stores the list, so callers can add to it without a null
            // check.
            get
            {
                // Returns the stored list, or creates, stores and returns an empty one when none
                // exists yet.
                return _transportVehicleDestinations ?? (_transportVehicleDestinations =
                    new List<TransportVehicleDestination>());
            }
            // Only a subclass or proxy can replace the whole collection.
            protected set
            {
                // A null assigned here turns back into an empty list on the next read.
                _transportVehicleDestinations = value;
            }
        }
        /// <summary>
        /// Taşıma aracının cari hesap nesneleri
        /// </summary>
        public virtual ICollection<TransportVehicleCurrentAccount> TransportVehicleCurrentAccounts
        {
            // First read creates and stores the list, so callers can add to it without a null
            // check.
            get
            {
                // Returns the stored list, or creates, stores and returns an empty one when none
                // exists yet.
                return _transportVehicleCurrentAccounts ?? (_transportVehicleCurrentAccounts =
                    new List<TransportVehicleCurrentAccount>());
            }
            // Only a subclass or proxy can replace the whole collection.
            protected set
            {
                // A null assigned here turns back into an empty list on the next read.
                _transportVehicleCurrentAccounts = value;
            }
        }
        /// <summary>
        /// Taşıma aracının masraf nesneleri
        /// </summary>
        public virtual ICollection<TransportVehicleExpense> TransportVehicleExpenses
        {
            // First read creates and stores the list, so callers can add to it without a null
            // check.
            get
            {
                // Returns the stored list, or creates, stores and returns an empty one when none
                // exists yet.
                return _transportVehicleExpenses ?? (_transportVehicleExpenses =
                    new List<TransportVehicleExpense>());
            }
            // Only a subclass or proxy can replace the whole collection.
            protected set
            {
                // A null assigned here turns back into an empty list on the next read.
                _transportVehicleExpenses = value;
            }
        }
        /// <summary>
        /// Taşıma aracının römork bağlantıları
        /// </summary>
        public virtual ICollection<TransportVehicleTrailer> TransportVehicleTrailers
        {
            // First read creates and stores the list, so callers can add to it without a null
            // check.
            get
            {
                // Returns the stored list, or creates, stores and returns an empty one when none
                // exists yet.
                return _transportVehicleTrailers ?? (_transportVehicleTrailers =
                    new List<TransportVehicleTrailer>());
            }
            // Only a subclass or proxy can replace the whole collection.
            protected set
            {
                // A null assigned here turns back into an empty list on the next read.
                _transportVehicleTrailers = value;
            }
        }
        /// <summary>
        /// Taşıma aracının kategori nesnesi
        /// </summary>
        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }
        /// <summary>
        /// Taşıma aracının ruhsat sahibi nesnesi
        /// </summary>
        public virtual TransportVehicleLicenseOwner TransportVehicleLicenseOwner { get; set; }
        /// <summary>
        /// Taşıma aracının yakıt tipi nesnesi
        /// </summary>
        public virtual TransportVehicleFuelType TransportVehicleFuelType { get; set; }
        /// <summary>
        /// Taşıma aracının şasi sahiplik tipi nesnesi
        /// </summary>
        public virtual TransportVehicleOwnershipType ChassisOwnershipType { get; set; }
        /// <summary>
        /// Taşıma aracının klima sahiplik tipi nesnesi
        /// </summary>
        public virtual TransportVehicleOwnershipType AirConOwnershipType { get; set; }
        /// <summary>
        /// Taşıma aracının lift sahiplik tipi nesnesi
        /// </summary>
        public virtual TransportVehicleOwnershipType LiftOwnershipType { get; set; }
        /// <summary>
        /// Taşıma aracının geçiş tipi nesnesi
        /// </summary>
        public virtual TransportVehicleTollType TransportVehicleTollType { get; set; }
        /// <summary>
        /// Taşıma aracının class tipi nesnesi
        /// </summary>
        public virtual TransportVehicleClass TransportVehicleClass { get; set; }
        /// <summary>
        /// Taşıma aracının marka nesnesi
        /// </summary>
        public virtual VehicleBrand VehicleBrand { get; set; }
        /// <summary>
        /// Taşıma aracının marka model nesnesi
        /// </summary>
        public virtual VehicleBrandModel VehicleBrandModel { get; set; }
        /// <summary>
        /// Taşıma aracının tente tipi nesnesi
        /// </summary>
        public virtual TransportVehicleTillType TransportVehicleTillType { get; set; }
        /// <summary>
        /// Taşıma aracının klima tipi nesnesi
        /// </summary>
        public virtual TransportVehicleClimateType TransportVehicleClimateType { get; set; }
        /// <summary>
        /// Taşıma aracının lift tipi nesnesi
        /// </summary>
        public virtual TransportVehicleLiftType TransportVehicleLiftType { get; set; }
        /// <summary>
        /// Taşıma aracının trafik sigortasının ruhsat sahibi nesnesi
        /// </summary>
        public virtual TransportVehicleLicenseOwner TrafficInsuranceLicenceOwner { get; set; }
        /// <summary>
        /// Taşıma aracının kasko sigortasının ruhsat sahibi nesnesi
        /// </summary>
        public virtual TransportVehicleLicenseOwner InsuranceLicenceOwner { get; set; }
        /// <summary>
        /// Taşıma aracının emtea sigortasının ruhsat sahibi nesnesi
        /// </summary>
        public virtual TransportVehicleLicenseOwner CommodityLicenceOwner { get; set; }
        /// <summary>
        /// Taşıma aracının muayene sigortasının ruhsat sahibi nesnesi
        /// </summary>
        public virtual TransportVehicleLicenseOwner VehicleInspectionLicenceOwner { get; set; }
        /// <summary>
        /// Taşıma aracının trafik sigortasının sigorta şirketi nesnesi
        /// </summary>
        public virtual TransportVehicleInsuranceCompany TrafficInsuranceCompany { get; set; }
        /// <summary>
        /// Taşıma aracının kasko sigortasının sigorta şirketi nesnesi
        /// </summary>
        public virtual TransportVehicleInsuranceCompany InsuranceCompany { get; set; }
        /// <summary>
        /// Taşıma aracının emtea sigortasının sigorta şirketi nesnesi
        /// </summary>
        public virtual TransportVehicleInsuranceCompany CommodityInsuranceCompany { get; set; }
        /// <summary>
        /// Taşıma aracının muayene sigortasının sigorta şirketi nesnesi
        /// </summary>
        public virtual TransportVehicleInsuranceCompany VehicleInspectionInsuranceCompany { get; set; } 
        #endregion Navigation Properties
    }
}
