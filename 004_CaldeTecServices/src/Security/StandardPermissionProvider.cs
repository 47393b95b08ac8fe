/*
 * Declares the application's permission records as shared static PermissionRecord instances and
 * exposes them through the two IPermissionProvider methods. Each record pairs a Turkish display
 * Name with a SystemName and a Category string. GetPermissions returns a fresh array naming a
 * chosen set of those fields. GetDefaultPermissions returns one DefaultPermissionRecord per
 * built-in user role, naming which of the same instances that role starts with. Both methods hand
 * out the static objects themselves, so a record reached through either list is the same object as
 * the field. The class holds no other state, and neither method needs the other to be called
 * first.
 */
using System.Collections.Generic;
using CaldeTec.Core.Domain.Security;

namespace CaldeTec.Services.Security
{
    /// <summary>
    /// All of the provider's data is static: there is no declared constructor and no instance
    /// field, so every instance returns the same records. Both methods are virtual, so a subclass
    /// can return wider or narrower lists without touching these fields. Declaring a new field does
    /// not put it anywhere by itself. It must also be named in the array in GetPermissions, and in
    /// a role's array in GetDefaultPermissions if that role should start with it.
    /// </summary>
    public class StandardPermissionProvider : IPermissionProvider
    {
        //Admin area permissions

        #region System Permissions

        public static readonly PermissionRecord SystemAccess = new PermissionRecord { Name = "Sistem Erişimi", SystemName = "SystemAccess", Category = "System" };
        /// <summary>
        /// The #region around these fields has no effect at run time and wraps records of every
        /// category, not just System. Only the Category string on each record carries a grouping;
        /// here Directory is shared by countries, cities and towns. Each field is static readonly,
        /// which fixes the reference only: the field cannot be pointed at another object, but that
        /// says nothing about whether the record's properties can be changed.
        /// </summary>
        public static readonly PermissionRecord ManageCountries = new PermissionRecord { Name = "Ülkeler", SystemName = "ManageCountries", Category = "Directory" };
        /// <summary>
        /// Same Directory category as ManageCountries. Like the countries and towns records, it is
        /// named both in GetPermissions and in the system administrator's default array.
        /// </summary>
        public static readonly PermissionRecord ManageCities = new PermissionRecord { Name = "Şehirler", SystemName = "ManageCities", Category = "Directory" };
        /// <summary>
        /// Last of the three Directory records. A Category value that differs even in case or
        /// spacing from "Directory" is a different string and would not match the other two.
        /// </summary>
        public static readonly PermissionRecord ManageTowns = new PermissionRecord { Name = "İlçeler", SystemName = "ManageTowns", Category = "Directory" };
        /// <summary>
        /// ManageUsers, ManageUserRoles and ManageAcl make up the Users category together with
        /// ManageUserMessages, declared further down. All four appear in both GetPermissions and
        /// the administrator's default list.
        /// </summary>
        public static readonly PermissionRecord ManageUsers = new PermissionRecord { Name = "Kullanıcılar", SystemName = "ManageUsers", Category = "Users" };
        /// <summary>
        /// A separate record from ManageUsers. Holding one of them says nothing about the other in
        /// this data, since each role's array names records one by one.
        /// </summary>
        public static readonly PermissionRecord ManageUserRoles = new PermissionRecord { Name = "Kullanıcı Rolleri", SystemName = "ManageUserRoles", Category = "Users" };
        /// <summary>
        /// The field is named ManageAcl but its SystemName is spelled ManageACL. Field names and
        /// SystemName values are independent strings here, so the SystemName must be copied exactly
        /// as written rather than derived from the field name.
        /// </summary>
        public static readonly PermissionRecord ManageAcl = new PermissionRecord { Name = "Yetki Erişimleri", SystemName = "ManageACL", Category = "Users" };
        /// <summary>
        /// Category strings are free text and may contain spaces, as "Content Management" does
        /// here. ManageDashboardPanels, ManageWidgets and ManageBlog use the same value, so any
        /// other spelling would give a distinct Category.
        /// </summary>
        public static readonly PermissionRecord ManageMessageTemplates = new PermissionRecord { Name = "Mesaj Şablonları", SystemName = "ManageMessageTemplates", Category = "Content Management" };
        /// <summary>
        /// Content Management record, declared between the message-template record and the
        /// Configuration block. Its position in the source does not set its category; only the
        /// Category value does.
        /// </summary>
        public static readonly PermissionRecord ManageDashboardPanels = new PermissionRecord { Name = "Dashboard Panelleri", SystemName = "ManageDashboardPanels", Category = "Content Management" };
        /// <summary>
        /// First of the Configuration records. The later ManageUnitOfMeasures, ManagePlugins and
        /// ManageTickets fields also carry this Category, though they are declared further down.
        /// </summary>
        public static readonly PermissionRecord ManageSettings = new PermissionRecord { Name = "Ayarlar", SystemName = "ManageSettings", Category = "Configuration" };
        /// <summary>
        /// Configuration record. It is listed in both arrays, in the same relative position as its
        /// declaration.
        /// </summary>
        public static readonly PermissionRecord ManageLanguages = new PermissionRecord { Name = "Diller", SystemName = "ManageLanguages", Category = "Configuration" };
        /// <summary>
        /// Configuration record, distinct from the Accounting records declared below.
        /// </summary>
        public static readonly PermissionRecord ManageCurrencies = new PermissionRecord { Name = "Para Birimleri", SystemName = "ManageCurrencies", Category = "Configuration" };
        /// <summary>
        /// ManageActivityLog is filed under Configuration, while ManageSystemLog, a few lines down,
        /// is filed under System. The two log records are grouped apart by Category even though
        /// they sit next to each other in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageActivityLog = new PermissionRecord { Name = "Aktivite Günlüğü", SystemName = "ManageActivityLog", Category = "Configuration" };
        /// <summary>
        /// Configuration record.
        /// </summary>
        public static readonly PermissionRecord ManageEmailAccounts = new PermissionRecord { Name = "E-posta Hesapları", SystemName = "ManageEmailAccounts", Category = "Configuration" };
        /// <summary>
        /// ManageBanks and ManageBankAccounts are two separate Configuration records. A role's
        /// array has to name each one to include both.
        /// </summary>
        public static readonly PermissionRecord ManageBanks = new PermissionRecord { Name = "Bankalar", SystemName = "ManageBanks", Category = "Configuration" };
        /// <summary>
        /// Configuration record, paired with ManageBanks. Both are returned by GetPermissions and
        /// granted to the administrator.
        /// </summary>
        public static readonly PermissionRecord ManageBankAccounts = new PermissionRecord { Name = "Banka Hesapları", SystemName = "ManageBankAccounts", Category = "Configuration" };
        /// <summary>
        /// From here to ManageCompanyTransportationLicenseUploads the records share the System
        /// category with SystemAccess. SystemAccess is the only record that all eleven roles in
        /// GetDefaultPermissions start with.
        /// </summary>
        public static readonly PermissionRecord ManageSystemLog = new PermissionRecord { Name = "Sistem Günlüğü", SystemName = "ManageSystemLog", Category = "System" };
        /// <summary>
        /// System-category record. Its Name and its SystemName are separate strings, so changing
        /// the display text leaves the SystemName untouched.
        /// </summary>
        public static readonly PermissionRecord ManageMessageQueue = new PermissionRecord { Name = "E-posta Kuyruğu", SystemName = "ManageMessageQueue", Category = "System" };
        /// <summary>
        /// System-category record.
        /// </summary>
        public static readonly PermissionRecord ManageScheduleTasks = new PermissionRecord { Name = "Zamanlanmış Görevler", SystemName = "ManageScheduleTasks", Category = "System" };
        /// <summary>
        /// System-category record.
        /// </summary>
        public static readonly PermissionRecord ManageMembershipPackages = new PermissionRecord { Name = "Üyelik Paketleri", SystemName = "ManageMembershipPackages", Category = "System" };
        /// <summary>
        /// ManageWidgets returns to the Content Management category, although it is declared among
        /// System records.
        /// </summary>
        public static readonly PermissionRecord ManageWidgets = new PermissionRecord { Name = "Bileşenler", SystemName = "ManageWidgets", Category = "Content Management" };
        /// <summary>
        /// This record is filed under System, while ManageCompanyTransportationLicenses below uses
        /// Company. They are separate records with separate SystemName values, and both appear in
        /// both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyTransportationLicenseUploads = new PermissionRecord { Name = "Firma Lisans Belge Yüklemeleri", SystemName = "ManageCompanyTransportationLicenseUploads", Category = "System" };

        /// <summary>
        /// ManageCashFlow, ManageInvoice and ManageRevenue form the Accounting category together
        /// with ManageCurrentAccounts, which is declared much later. These three appear in both
        /// arrays; ManageCurrentAccounts appears in neither.
        /// </summary>
        public static readonly PermissionRecord ManageCashFlow = new PermissionRecord { Name = "Nakit Akışı", SystemName = "ManageCashFlow", Category = "Accounting" };
        /// <summary>
        /// Accounting record.
        /// </summary>
        public static readonly PermissionRecord ManageInvoice = new PermissionRecord { Name = "Faturalandırma", SystemName = "ManageInvoice", Category = "Accounting" };
        /// <summary>
        /// Accounting record.
        /// </summary>
        public static readonly PermissionRecord ManageRevenue = new PermissionRecord { Name = "Gelir", SystemName = "ManageRevenue", Category = "Accounting" };

        /// <summary>
        /// The three Clients records are declared together and appear, in this order, in both
        /// GetPermissions and the administrator's list.
        /// </summary>
        public static readonly PermissionRecord ManageClients = new PermissionRecord { Name = "Sistem Müşterileri", SystemName = "ManageClients", Category = "Clients" };
        /// <summary>
        /// Clients record, independent of the Company records below even though its display text
        /// refers to companies.
        /// </summary>
        public static readonly PermissionRecord ManageClientCompanySubscriptions = new PermissionRecord { Name = "Çalıştığım Firmalarım", SystemName = "ManageClientCompanySubscriptions", Category = "Clients" };
        /// <summary>
        /// Clients record.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyFinder = new PermissionRecord { Name = "Firma Bul", SystemName = "ManageCompanyFinder", Category = "Clients" };

        /// <summary>
        /// The seven Company records from here to ManageCompanyUsers appear in both arrays.
        /// ManageCompanyApis, declared later with the same Category, is in neither.
        /// </summary>
        public static readonly PermissionRecord ManageCompanies = new PermissionRecord { Name = "Firmalar", SystemName = "ManageCompanies", Category = "Company" };
        /// <summary>
        /// Company record.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyBonuses = new PermissionRecord { Name = "Firma Puanları", SystemName = "ManageCompanyBonuses", Category = "Company" };
        /// <summary>
        /// Company record.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyCarrierVendors = new PermissionRecord { Name = "Firma Taşıyıcıları", SystemName = "ManageCompanyCarrierVendors", Category = "Company" };
        /// <summary>
        /// Company record.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyCategories = new PermissionRecord { Name = "Firma Kategorileri", SystemName = "ManageCompanyCategories", Category = "Company" };
        /// <summary>
        /// Company-category counterpart of the System-category
        /// ManageCompanyTransportationLicenseUploads. It is a separate record, so granting one does
        /// not grant the other.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyTransportationLicenses = new PermissionRecord { Name = "Firma Lisansları", SystemName = "ManageCompanyTransportationLicenses", Category = "Company" };
        /// <summary>
        /// Company record.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyVehiclePortfolio = new PermissionRecord { Name = "Firma Araçları", SystemName = "ManageCompanyVehiclePortfolio", Category = "Company" };
        /// <summary>
        /// Company record, and the last of the Company block named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyUsers = new PermissionRecord { Name = "Firma Yetkilileri", SystemName = "ManageCompanyUsers", Category = "Company" };


        /// <summary>
        /// Customers category. ManageFreightPrice, ManageFuelPriceFromCustomer,
        /// ManageCustomerRateCard and ManageCustomerClearances later reuse it. Of those, only
        /// ManageFreightPrice is named in the arrays below, alongside this record.
        /// </summary>
        public static readonly PermissionRecord ManageCustomers = new PermissionRecord { Name = "Müşteriler", SystemName = "ManageCustomers", Category = "Customers" };

        /// <summary>
        /// The four LoadingRamps records appear together in both arrays. Schedules, schedule
        /// patterns and pattern times are each their own record, not parts of this one.
        /// </summary>
        public static readonly PermissionRecord ManageLoadingRamps = new PermissionRecord { Name = "Yükleme Rampaları", SystemName = "ManageLoadingRamps", Category = "LoadingRamps" };
        /// <summary>
        /// LoadingRamps record.
        /// </summary>
        public static readonly PermissionRecord ManageLoadingRampSchedules = new PermissionRecord { Name = "Yükleme Rampası Takvimleri", SystemName = "ManageLoadingRampSchedules", Category = "LoadingRamps" };
        /// <summary>
        /// LoadingRamps record.
        /// </summary>
        public static readonly PermissionRecord ManageLoadingRampSchedulePatterns = new PermissionRecord { Name = "Yükleme Rampası Takvim Şablonları", SystemName = "ManageLoadingRampSchedulePatterns", Category = "LoadingRamps" };
        /// <summary>
        /// LoadingRamps record, and the last of that category.
        /// </summary>
        public static readonly PermissionRecord ManageLoadingRampSchedulePatternTimes = new PermissionRecord { Name = "Yükleme Rampası Takvim Şablon Zamanları", SystemName = "ManageLoadingRampSchedulePatternTimes", Category = "LoadingRamps" };

        /// <summary>
        /// ManageMaterials, ManageMaterialGroups, CreateOrUpdateMaterialGroup and
        /// DeleteMaterialGroup share the Materials category. All four are named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageMaterials = new PermissionRecord { Name = "Materyaller", SystemName = "ManageMaterials", Category = "Materials" };
        /// <summary>
        /// Materials record, separate from the create/update and delete records declared below it.
        /// </summary>
        public static readonly PermissionRecord ManageMaterialGroups = new PermissionRecord { Name = "Materyal Grupları", SystemName = "ManageMaterialGroups", Category = "Materials" };
        /// <summary>
        /// From here through ManageMaterialProductGroups, each record has a Category used by no
        /// other record in this class. The first five set Category to exactly their own SystemName,
        /// so each forms a one-member category instead of joining Materials or Transport.
        /// </summary>
        public static readonly PermissionRecord TransportVehicleTillTypes = new PermissionRecord { Name = "Araç Kasa Markaları", SystemName = "TransportVehicleTillTypes", Category = "TransportVehicleTillTypes" };
        /// <summary>
        /// Category equals the SystemName, as for the till-type record above.
        /// </summary>
        public static readonly PermissionRecord TransportVehicleClimateTypes = new PermissionRecord { Name = "Araç Klima Markaları", SystemName = "TransportVehicleClimateTypes", Category = "TransportVehicleClimateTypes" };
        /// <summary>
        /// Category equals the SystemName.
        /// </summary>
        public static readonly PermissionRecord TransportVehicleLiftTypes = new PermissionRecord { Name = "Araç Asansör Markaları", SystemName = "TransportVehicleLiftTypes", Category = "TransportVehicleLiftTypes" };
        /// <summary>
        /// Category equals the SystemName.
        /// </summary>
        public static readonly PermissionRecord TransportVehicleInsuranceCompanies = new PermissionRecord { Name = "Araç Sigorta Firmaları", SystemName = "TransportVehicleInsuranceCompanies", Category = "TransportVehicleInsuranceCompanies" };
        /// <summary>
        /// VehicleOwnershipStatuses has the same Name as ManageTransportVehicleOwnershipTypes,
        /// declared later. The two differ in SystemName and in Category (VehicleOwnershipStatuses
        /// versus Transport), so the display name alone cannot tell them apart.
        /// </summary>
        public static readonly PermissionRecord VehicleOwnershipStatuses = new PermissionRecord { Name = "Araç Sahiplik Durumları", SystemName = "VehicleOwnershipStatuses", Category = "VehicleOwnershipStatuses" };
        /// <summary>
        /// Its Category, MaterialProductGroups, is its SystemName without the Manage prefix. No
        /// other record uses that Category.
        /// </summary>
        public static readonly PermissionRecord ManageMaterialProductGroups = new PermissionRecord { Name = "Malzeme Ürün Türleri,", SystemName = "ManageMaterialProductGroups", Category = "MaterialProductGroups" };


        /// <summary>
        /// CreateOrUpdateMaterialGroup and DeleteMaterialGroup are records of their own beside
        /// ManageMaterialGroups, all three in Materials. The administrator list names every one of
        /// the three explicitly rather than deriving two of them from the third.
        /// </summary>
        public static readonly PermissionRecord CreateOrUpdateMaterialGroup = new PermissionRecord { Name = "Materyal Grubu Ekle/Düzenle", SystemName = "CreateOrUpdateMaterialGroup", Category = "Materials" };
        /// <summary>
        /// Materials record. The same create/update-then-delete pairing is repeated below for
        /// vehicle box types and vehicle types.
        /// </summary>
        public static readonly PermissionRecord DeleteMaterialGroup = new PermissionRecord { Name = "Materyal Grubu Sil", SystemName = "DeleteMaterialGroup", Category = "Materials" };
        /// <summary>
        /// Its Category is Transport, not Materials; sitting among the material records in the
        /// source does not change that. In both arrays it follows DeleteMaterialGroup.
        /// </summary>
        public static readonly PermissionRecord ManageTransportationLicenses = new PermissionRecord { Name = "Taşıma Lisansları", SystemName = "ManageTransportationLicenses", Category = "Transport" };


        /// <summary>
        /// Start of the TransportOrder category, which runs to
        /// ReadTransportOrderKmDifferenceRequests. Not every record in it is named in the arrays
        /// below; this one is named in both.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrders = new PermissionRecord { Name = "Taşıma Emirleri", SystemName = "ManageTransportOrders", Category = "TransportOrder" };
        /// <summary>
        /// ManageCompanyTransportOrders and ManageAllowedCompanySaleOrders carry identical Name
        /// text. Only SystemName, and the field, separates them.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyTransportOrders = new PermissionRecord { Name = "Firma Siparişleri", SystemName = "ManageCompanyTransportOrders", Category = "TransportOrder" };
        /// <summary>
        /// Shares its Name with ManageCompanyTransportOrders. Any lookup that must find exactly
        /// this record has to use SystemName.
        /// </summary>
        public static readonly PermissionRecord ManageAllowedCompanySaleOrders = new PermissionRecord { Name = "Firma Siparişleri", SystemName = "ManageAllowedCompanySaleOrders", Category = "TransportOrder" };
        /// <summary>
        /// A menu-level record kept apart from ManageTransportOrders. The two are independent
        /// entries with no link in this data.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrdersMenu = new PermissionRecord { Name = "Taşıma Emirleri Menüsü", SystemName = "ManageTransportOrdersMenu", Category = "TransportOrder" };
        /// <summary>
        /// ManageTransportOrdersAssigned and ManageTransportOrdersOpened are separate
        /// TransportOrder records. Both are named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrdersAssigned = new PermissionRecord { Name = "Alınan Taşıma Emirleri", SystemName = "ManageTransportOrdersAssigned", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrdersOpened = new PermissionRecord { Name = "Açılan Taşıma Emirleri", SystemName = "ManageTransportOrdersOpened", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record, named in both arrays directly after the opened-orders record.
        /// </summary>
        public static readonly PermissionRecord CreateTransportOrder = new PermissionRecord { Name = "Taşıma Emri Oluştur", SystemName = "CreateTransportOrder", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record, separate from CreateTransportOrder and TransportOrderEdit.
        /// </summary>
        public static readonly PermissionRecord CancelTransportOrder = new PermissionRecord { Name = "Mutabakat İsteğini İptal Et", SystemName = "CancelTransportOrder", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderAttachments = new PermissionRecord { Name = "Taşıma Emri Dosyaları", SystemName = "ManageTransportOrderAttachments", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderHistory = new PermissionRecord { Name = "Taşıma Emri Geçmişi", SystemName = "ManageTransportOrderHistory", Category = "TransportOrder" };
        /// <summary>
        /// Unlike most SystemName values here, this one does not start with Manage, Create or
        /// Delete. Names follow no single pattern, so find a record by its exact SystemName rather
        /// than by a prefix. In both arrays it is the last TransportOrder entry.
        /// </summary>
        public static readonly PermissionRecord TransportOrderEdit = new PermissionRecord { Name = "Taşıma Emri Düzenle", SystemName = "TransportOrderEdit", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderVehicleMaterials = new PermissionRecord { Name = "Taşıma Emri Materyalleri", SystemName = "ManageTransportOrderVehicleMaterials", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderStatuses = new PermissionRecord { Name = "Taşıma Emri Durumları", SystemName = "ManageTransportOrderStatuses", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderVehicles = new PermissionRecord { Name = "Taşıma Emri Araçları", SystemName = "ManageTransportOrderVehicles", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record, separate from the route-history record that follows it.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderVehicleRoutes = new PermissionRecord { Name = "Taşıma Emri Araç Rotaları", SystemName = "ManageTransportOrderVehicleRoutes", Category = "TransportOrder" };
        /// <summary>
        /// TransportOrder record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderVehicleRouteHistory = new PermissionRecord { Name = "Taşıma Emri Araç Rota Geçmişi", SystemName = "ManageTransportOrderVehicleRouteHistory", Category = "TransportOrder" };
        /// <summary>
        /// ManageTransportOrderKmDifferenceRequests and ReadTransportOrderKmDifferenceRequests are
        /// distinct records in the same TransportOrder category. A role holding one does not
        /// thereby hold the other in this data.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderKmDifferenceRequests = new PermissionRecord { Name = "Km Farkı Listesi", SystemName = "ManageTransportOrderKmDifferenceRequests", Category = "TransportOrder" };
        /// <summary>
        /// Its SystemName begins with Read rather than Manage, but it is stored exactly like every
        /// other record. Nothing in this class treats the prefix specially.
        /// </summary>
        public static readonly PermissionRecord ReadTransportOrderKmDifferenceRequests = new PermissionRecord { Name = "Lojistik Km Farkı Listesi", SystemName = "ReadTransportOrderKmDifferenceRequests", Category = "TransportOrder" };

        /// <summary>
        /// Start of the TransportRequest category, which runs to ManageTransportRequestWatchLists.
        /// Thirteen of its records appear, in declaration order, in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequests = new PermissionRecord { Name = "İhaleler", SystemName = "ManageTransportRequests", Category = "TransportRequest" };
        /// <summary>
        /// A menu-level record, separate from ManageTransportRequests, just as
        /// ManageTransportOrdersMenu is separate from ManageTransportOrders.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestsMenu = new PermissionRecord { Name = "İhaleler Menüsü", SystemName = "ManageTransportRequestsMenu", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record, distinct from ManageTransportRequests.
        /// </summary>
        public static readonly PermissionRecord ManageMyTransportRequests = new PermissionRecord { Name = "İhalelerim", SystemName = "ManageMyTransportRequests", Category = "TransportRequest" };
        /// <summary>
        /// CreateSpotTransportRequest and CreateProjectTransportRequest are two independent
        /// records. Each must be granted on its own.
        /// </summary>
        public static readonly PermissionRecord CreateSpotTransportRequest = new PermissionRecord { Name = "Spot Araç Talebi Oluştur", SystemName = "CreateSpotTransportRequest", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record.
        /// </summary>
        public static readonly PermissionRecord CreateProjectTransportRequest = new PermissionRecord { Name = "Proje İhalesi Oluştur", SystemName = "CreateProjectTransportRequest", Category = "TransportRequest" };
        /// <summary>
        /// ManageTransportRequestBiddings and ManageTransportRequestMyBiddings are separate
        /// records. Both are named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestBiddings = new PermissionRecord { Name = "İhale Teklifleri", SystemName = "ManageTransportRequestBiddings", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestMyBiddings = new PermissionRecord { Name = "Fiyat Tekliflerim", SystemName = "ManageTransportRequestMyBiddings", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestBiddingStatuses = new PermissionRecord { Name = "İhale Teklif Durumları", SystemName = "ManageTransportRequestBiddingStatuses", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestDestinations = new PermissionRecord { Name = "İhale Adresleri", SystemName = "ManageTransportRequestDestinations", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record, separate from the Category TransportDestinations records
        /// declared later.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestDestinationTypes = new PermissionRecord { Name = "İhale Adres Tipleri", SystemName = "ManageTransportRequestDestinationTypes", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestDestinationMaterials = new PermissionRecord { Name = "İhale Rota Malzemeleri", SystemName = "ManageTransportRequestDestinationMaterials", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestInvitees = new PermissionRecord { Name = "İhale Davetleri", SystemName = "ManageTransportRequestInvitees", Category = "TransportRequest" };
        /// <summary>
        /// TransportRequest record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestStatuses = new PermissionRecord { Name = "İhale Durumları", SystemName = "ManageTransportRequestStatuses", Category = "TransportRequest" };
        /// <summary>
        /// Last TransportRequest record. In both arrays it closes the request block, before the
        /// Transport entries.
        /// </summary>
        public static readonly PermissionRecord ManageTransportRequestWatchLists = new PermissionRecord { Name = "İhale İzleme Listeleri", SystemName = "ManageTransportRequestWatchLists", Category = "TransportRequest" };

        /// <summary>
        /// Transport category. It is reused by several later fields, including the licence, type,
        /// ownership, toll and UETDS records, so declaration position does not reflect Category.
        /// </summary>
        public static readonly PermissionRecord ManageTransportStatuses = new PermissionRecord { Name = "Taşıma Durumları", SystemName = "ManageTransportStatuses", Category = "Transport" };
        /// <summary>
        /// Transport record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicles = new PermissionRecord { Name = "Araçlarım", SystemName = "ManageTransportVehicles", Category = "Transport" };
        /// <summary>
        /// The vehicle box-type trio (manage, create or update, delete) mirrors the material-group
        /// trio. All three are named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleBoxTypes = new PermissionRecord { Name = "Araç Kasa Tipleri", SystemName = "ManageTransportVehicleBoxTypes", Category = "Transport" };
        /// <summary>
        /// Transport record.
        /// </summary>
        public static readonly PermissionRecord CreateOrUpdateTransportVehicleBoxType = new PermissionRecord { Name = "Araç Kasa Tipi Ekle/Düzenle", SystemName = "CreateOrUpdateTransportVehicleBoxType", Category = "Transport" };
        /// <summary>
        /// Transport record.
        /// </summary>
        public static readonly PermissionRecord DeleteTransportVehicleBoxType = new PermissionRecord { Name = "Araç Kasa Tipi Sil", SystemName = "DeleteTransportVehicleBoxType", Category = "Transport" };
        /// <summary>
        /// Transport record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleReturnLoadPlan = new PermissionRecord { Name = "Dönüş Yükü Planlama", SystemName = "ManageTransportVehicleReturnLoadPlan", Category = "Transport" };

        /// <summary>
        /// The vehicle-type trio follows the same three-record shape as the box types. All three
        /// are named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleTypes = new PermissionRecord { Name = "Araç Tipleri", SystemName = "ManageTransportVehicleTypes", Category = "Transport" };
        /// <summary>
        /// Transport record.
        /// </summary>
        public static readonly PermissionRecord CreateOrUpdateTransportVehicleType = new PermissionRecord { Name = "Araç Tipi Ekle/Düzenle", SystemName = "CreateOrUpdateTransportVehicleType", Category = "Transport" };
        /// <summary>
        /// Transport record, and the last Transport entry in both arrays.
        /// </summary>
        public static readonly PermissionRecord DeleteTransportVehicleType = new PermissionRecord { Name = "Araç Tipi Sil", SystemName = "DeleteTransportVehicleType", Category = "Transport" };

        /// <summary>
        /// Configuration record, declared apart from the other Configuration fields.
        /// </summary>
        public static readonly PermissionRecord ManageUnitOfMeasures = new PermissionRecord { Name = "Ölçü Birimleri", SystemName = "ManageUnitOfMeasures", Category = "Configuration" };

        /// <summary>
        /// Joins the Users category declared near the top.
        /// </summary>
        public static readonly PermissionRecord ManageUserMessages = new PermissionRecord { Name = "Mesajlar", SystemName = "ManageUserMessages", Category = "Users" };

        /// <summary>
        /// Vehicle category, distinct from Transport and from TransportVehicles.
        /// ManageVehicleBrands and ManageVehicleBrandModels are the Vehicle records named in the
        /// arrays.
        /// </summary>
        public static readonly PermissionRecord ManageVehicleBrands = new PermissionRecord { Name = "Araç Markaları", SystemName = "ManageVehicleBrands", Category = "Vehicle" };
        /// <summary>
        /// Vehicle record.
        /// </summary>
        public static readonly PermissionRecord ManageVehicleBrandModels = new PermissionRecord { Name = "Araç Marka Modelleri", SystemName = "ManageVehicleBrandModels", Category = "Vehicle" };
        /// <summary>
        /// Vehicle record.
        /// </summary>
        public static readonly PermissionRecord ManageTrailerTypes = new PermissionRecord { Name = "Romörk Tipleri", SystemName = "ManageTrailerTypes", Category = "Vehicle" };
        /// <summary>
        /// Vehicle record.
        /// </summary>
        public static readonly PermissionRecord ManageTrailers = new PermissionRecord { Name = "Romörkler", SystemName = "ManageTrailers", Category = "Vehicle" };

        /// <summary>
        /// Content Management record.
        /// </summary>
        public static readonly PermissionRecord ManageBlog = new PermissionRecord { Name = "Blog", SystemName = "ManageBlog", Category = "Content Management" };

        /// <summary>
        /// ManagePlugins and ManageTickets use Configuration. Both are named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManagePlugins = new PermissionRecord { Name = "Plugin Yönetimi", SystemName = "ManagePlugins", Category = "Configuration" };
        /// <summary>
        /// Configuration record, whose Category differs from that of ManageTicketAttachments on the
        /// next line.
        /// </summary>
        public static readonly PermissionRecord ManageTickets = new PermissionRecord { Name = "Ticket Yönetimi", SystemName = "ManageTickets", Category = "Configuration" };
        /// <summary>
        /// Category "Ticket" differs from the Configuration category of ManageTickets, so the two
        /// ticket-related records sit under different Category values.
        /// </summary>
        public static readonly PermissionRecord ManageTicketAttachments = new PermissionRecord { Name = "Ticket Dosyaları", SystemName = "ManageTicketAttachments", Category = "Ticket" };

        /// <summary>
        /// Reports category, which covers ManageReports and the five report records below. The
        /// administrator's default list names ManageReports only.
        /// </summary>
        public static readonly PermissionRecord ManageReports = new PermissionRecord { Name = "Raporlar", SystemName = "ManageReports", Category = "Reports" };
        /// <summary>
        /// The suffixes 1 and 2 are part of the SystemName. These two records differ only by that
        /// suffix and by the text in their Name.
        /// </summary>
        public static readonly PermissionRecord ManageCustomerReports1 = new PermissionRecord { Name = "Müşteri Raporları (Yükveren)", SystemName = "ManageCustomerReports1", Category = "Reports" };
        /// <summary>
        /// Reports record.
        /// </summary>
        public static readonly PermissionRecord ManageCustomerReports2 = new PermissionRecord { Name = "Müşteri Raporları (Komisyoncu)", SystemName = "ManageCustomerReports2", Category = "Reports" };
        /// <summary>
        /// Reports record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportOrderReports = new PermissionRecord { Name = "Sevkiyat Raporları", SystemName = "ManageTransportOrderReports", Category = "Reports" };
        /// <summary>
        /// Reports record. The numbered suffix works the same way as on the customer report
        /// records.
        /// </summary>
        public static readonly PermissionRecord ManageDailyTransportOrderReports1 = new PermissionRecord { Name = "Sevkiyat Raporları (Yükveren)", SystemName = "ManageDailyTransportOrderReports1", Category = "Reports" };
        /// <summary>
        /// Reports record.
        /// </summary>
        public static readonly PermissionRecord ManageDailyTransportOrderReports2 = new PermissionRecord { Name = "Sevkiyat Raporları (Lojistik)", SystemName = "ManageDailyTransportOrderReports2", Category = "Reports" };


        /// <summary>
        /// Transport record, declared next to the TransportDestinations block but not part of it.
        /// </summary>
        public static readonly PermissionRecord ManageTransportTypes = new PermissionRecord { Name = "Taşıma Türleri", SystemName = "ManageTransportTypes", Category = "Transport" };
        /// <summary>
        /// Start of the TransportDestinations category. ManageTransportDestinationPaidRoads,
        /// declared later, also uses it.
        /// </summary>
        public static readonly PermissionRecord ManageTransportDestinationTypes = new PermissionRecord { Name = "Adres Türleri", SystemName = "ManageTransportDestinationTypes", Category = "TransportDestinations" };
        /// <summary>
        /// TransportDestinations record. It is named in both arrays, placed after
        /// ManageTransportationLicenses rather than beside the other destination records.
        /// </summary>
        public static readonly PermissionRecord ManageTransportDestinations = new PermissionRecord { Name = "Adreslerim", SystemName = "ManageTransportDestinations", Category = "TransportDestinations" };
        /// <summary>
        /// TransportDestinations record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportDestinationPrices = new PermissionRecord { Name = "Taşıma Bedelleri", SystemName = "ManageTransportDestinationPrices", Category = "TransportDestinations" };
        /// <summary>
        /// TransportDestinations record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportDestinationDistanceProviders = new PermissionRecord { Name = "Adres Mesafe Sağlayıcıları", SystemName = "ManageTransportDestinationDistanceProviders", Category = "TransportDestinations" };
        /// <summary>
        /// TransportDestinations record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportDestinationDistances = new PermissionRecord { Name = "Adres Mesafeleri", SystemName = "ManageTransportDestinationDistances", Category = "TransportDestinations" };

        /// <summary>
        /// ManageBonus and ManageBonusStation share the Bonus category, separate from the
        /// Company-category ManageCompanyBonuses.
        /// </summary>
        public static readonly PermissionRecord ManageBonus = new PermissionRecord { Name = "Primler", SystemName = "ManageBonus", Category = "Bonus" };
        /// <summary>
        /// Bonus record.
        /// </summary>
        public static readonly PermissionRecord ManageBonusStation = new PermissionRecord { Name = "Durak Primleri", SystemName = "ManageBonusStation", Category = "Bonus" };

        /// <summary>
        /// Regions category, used by this record alone. It is named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageRegions = new PermissionRecord { Name = "Bölgeler", SystemName = "ManageRegions", Category = "Regions" };
        /// <summary>
        /// FuelConsumptionRate category, used only by this record. It is named in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageFuelConsumptionRate = new PermissionRecord { Name = "Yakıt Tüketim Oranı", SystemName = "ManageFuelConsumptionRate", Category = "FuelConsumptionRate" };

        /// <summary>
        /// Category equals the full SystemName, including the Manage prefix. It is named in both
        /// arrays.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleWage = new PermissionRecord { Name = "Araç Bölge Maaş", SystemName = "ManageTransportVehicleWage", Category = "ManageTransportVehicleWage" };

        /// <summary>
        /// Expenses category, used only by this record.
        /// </summary>
        public static readonly PermissionRecord ManageExpenseTypes = new PermissionRecord { Name = "Masraf Türleri", SystemName = "ManageExpenseTypes", Category = "Expenses" };

        /// <summary>
        /// Customers record. It is the final entry of GetPermissions and of the administrator's
        /// default list.
        /// </summary>
        public static readonly PermissionRecord ManageFreightPrice = new PermissionRecord { Name = "Navlun Bedeli", SystemName = "ManageFreightPrice", Category = "Customers" };

        /// <summary>
        /// Customers record.
        /// </summary>
        public static readonly PermissionRecord ManageFuelPriceFromCustomer = new PermissionRecord { Name = "Müşteri Yakıt", SystemName = "ManageFuelPriceFromCustomer", Category = "Customers" };

        /// <summary>
        /// Customers record.
        /// </summary>
        public static readonly PermissionRecord ManageCustomerRateCard = new PermissionRecord { Name = "Müşteri Fiyat Bilgileri", SystemName = "ManageCustomerRateCard", Category = "Customers" };

        /// <summary>
        /// TransportVehicles is a different Category string from Transport and from Vehicle. It is
        /// shared with the out-of-service, status and expense records below.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleClearance = new PermissionRecord { Name = "Kamyoncu Hakedişleri", SystemName = "ManageTransportVehicleClearance", Category = "TransportVehicles" };

        /// <summary>
        /// Shares its Name with VehicleOwnershipStatuses but is filed under Transport with its own
        /// SystemName.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleOwnershipTypes = new PermissionRecord { Name = "Araç Sahiplik Durumları", SystemName = "ManageTransportVehicleOwnershipTypes", Category = "Transport" };
        /// <summary>
        /// Transport record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleTollTypes = new PermissionRecord { Name = "Araç Geçiş Tipleri", SystemName = "ManageTransportVehicleTollTypes", Category = "Transport" };

        /// <summary>
        /// Transport record.
        /// </summary>
        public static readonly PermissionRecord ManageUETDSNotifications = new PermissionRecord { Name = "UETDS Bildirimleri", SystemName = "ManageUETDSNotifications", Category = "Transport" };

        /// <summary>
        /// ManageFormulas, ManageFormulaMathOperators and ManageFormulaParameters share the
        /// Formulas category.
        /// </summary>
        public static readonly PermissionRecord ManageFormulas = new PermissionRecord { Name = "Formüller", SystemName = "ManageFormulas", Category = "Formulas" };
        /// <summary>
        /// Formulas record.
        /// </summary>
        public static readonly PermissionRecord ManageFormulaMathOperators = new PermissionRecord { Name = "Matematiksel İşleçler", SystemName = "ManageFormulaMathOperators", Category = "Formulas" };
        /// <summary>
        /// Formulas record.
        /// </summary>
        public static readonly PermissionRecord ManageFormulaParameters = new PermissionRecord { Name = "Formül Parametreleri", SystemName = "ManageFormulaParameters", Category = "Formulas" };

        /// <summary>
        /// TransportVehicles record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleDailyOutOfServices = new PermissionRecord { Name = "Araç Çalışma Durumları", SystemName = "ManageTransportVehicleDailyOutOfServices", Category = "TransportVehicles" };

        /// <summary>
        /// TransportVehicles record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleStatuses = new PermissionRecord { Name = "Araç Durumları", SystemName = "ManageTransportVehicleStatuses", Category = "TransportVehicles" };

        /// <summary>
        /// Company record, declared away from the other Company fields.
        /// </summary>
        public static readonly PermissionRecord ManageCompanyApis = new PermissionRecord { Name = "Firma API Bilgileri", SystemName = "ManageCompanyApis", Category = "Company" };

        /// <summary>
        /// TransportVehicles record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportVehicleExpenses = new PermissionRecord { Name = "Araç Masrafları", SystemName = "ManageTransportVehicleExpenses", Category = "TransportVehicles" };

        /// <summary>
        /// Customers record.
        /// </summary>
        public static readonly PermissionRecord ManageCustomerClearances = new PermissionRecord { Name = "Müşteri Hakedişleri", SystemName = "ManageCustomerClearances", Category = "Customers" };


        /// <summary>
        /// Promotions category, used only by this record.
        /// </summary>
        public static readonly PermissionRecord ManagePromotion = new PermissionRecord { Name = "Promosyonlar", SystemName = "ManagePromotion", Category = "Promotions" };

        /// <summary>
        /// Accounting record, joining the three declared near the top.
        /// </summary>
        public static readonly PermissionRecord ManageCurrentAccounts = new PermissionRecord { Name = "Cari Hesaplar", SystemName = "ManageCurrentAccounts", Category = "Accounting" };

        /// <summary>
        /// TransportDestinations record.
        /// </summary>
        public static readonly PermissionRecord ManageTransportDestinationPaidRoads = new PermissionRecord { Name = "Otoyol Geçiş Ücretleri", SystemName = "ManageTransportDestinationPaidRoads", Category = "TransportDestinations" };

        /// <summary>
        /// Waybills category, used only by this record.
        /// </summary>
        public static readonly PermissionRecord ManageWaybillTypes = new PermissionRecord { Name = "İrsaliye Tipleri", SystemName = "ManageWaybillTypes", Category = "Waybills" };

        /// <summary>
        /// FuelPurchase category, used only by this record.
        /// </summary>
        public static readonly PermissionRecord ManageFuelPurchases = new PermissionRecord { Name = "Yakıt Alımları", SystemName = "ManageFuelPurchases", Category = "FuelPurchase" };
        #endregion
        /// <summary>
        /// Get permissions
        /// </summary>
        /// <returns>Permissions</returns>
        public virtual IEnumerable<PermissionRecord> GetPermissions()
        {
            // A new array is built on every call. A caller that casts the result back to an array
            // and replaces an element cannot change the fields or later results, but the elements
            // are the shared static records themselves. The array names a subset of the fields
            // above, in roughly declaration order but not exactly, and declaring a field without
            // adding it here keeps it out of the result.
            return new[]
            {
                SystemAccess,
                ManageCountries,
                ManageCities,
                ManageTowns,
                ManageUsers,
                ManageUserRoles,
                ManageAcl,
                ManageMessageTemplates,
                ManageDashboardPanels,
                ManageSettings,
                ManageLanguages,
                ManageCurrencies,
                ManageActivityLog,
                ManageEmailAccounts,
                ManageBanks,
                ManageBankAccounts,
                ManageSystemLog,
                ManageMessageQueue,
                ManageScheduleTasks,
                ManageMembershipPackages,
                ManageWidgets,
                ManageCompanyTransportationLicenseUploads,
       
                ManageCashFlow,
                ManageInvoice,
                ManageRevenue,

                ManageClients,
                ManageClientCompanySubscriptions,
                ManageCompanyFinder,

                ManageCompanies,
                ManageCompanyBonuses,
                ManageCompanyCarrierVendors,
                ManageCompanyCategories,
                ManageCompanyTransportationLicenses,
                ManageCompanyVehiclePortfolio,
                ManageCompanyUsers,

                ManageCustomers,

                ManageLoadingRamps,
                ManageLoadingRampSchedules,
                ManageLoadingRampSchedulePatterns,
                ManageLoadingRampSchedulePatternTimes,

                ManageMaterials,
                ManageMaterialGroups,
                CreateOrUpdateMaterialGroup,
                DeleteMaterialGroup,
                ManageMaterialProductGroups,
                ManageTransportationLicenses,
                ManageTransportDestinations,

                ManageTransportOrders,
                ManageTransportOrdersAssigned,
                ManageTransportOrdersOpened,
                CreateTransportOrder,
                ManageTransportOrderAttachments,
                ManageTransportOrderHistory,
                ManageTransportOrderVehicleMaterials,
                ManageTransportOrderStatuses,
                ManageTransportOrderVehicles,
                ManageTransportOrderVehicleRoutes,
                ManageTransportOrderVehicleRouteHistory,
                TransportOrderEdit,


                ManageTransportRequests,
                ManageMyTransportRequests,
                CreateSpotTransportRequest,
                CreateProjectTransportRequest,
                ManageTransportRequestBiddings,
                ManageTransportRequestMyBiddings,
                ManageTransportRequestBiddingStatuses,
                ManageTransportRequestDestinations,
                ManageTransportRequestDestinationTypes,
                ManageTransportRequestDestinationMaterials,
                ManageTransportRequestInvitees,
                ManageTransportRequestStatuses,
                ManageTransportRequestWatchLists,

                ManageTransportStatuses,
                ManageTransportVehicles,
                ManageTransportVehicleBoxTypes,
                CreateOrUpdateTransportVehicleBoxType,
                DeleteTransportVehicleBoxType,
                ManageTransportVehicleReturnLoadPlan,
                ManageTransportVehicleTypes,
                CreateOrUpdateTransportVehicleType,
                DeleteTransportVehicleType,

                ManageUnitOfMeasures,

                ManageUserMessages,

                ManageVehicleBrands,
                ManageVehicleBrandModels,

                ManageBlog,

                ManagePlugins,
                ManageTickets,

                ManageReports,
                ManageCustomerReports1,
                ManageCustomerReports2,

                ManageRegions,
                ManageFuelConsumptionRate,
                ManageTransportVehicleWage,
   
                ManageFreightPrice,
            };
        }

        /// <summary>
        /// Get default permissions
        /// </summary>
        /// <returns>Permissions</returns>
        public virtual IEnumerable<DefaultPermissionRecord> GetDefaultPermissions()
        {
            // Returns eleven DefaultPermissionRecord objects, one per built-in role, all created
            // fresh on each call. Only the SystemAdministrator entry lists more than SystemAccess;
            // each of the other ten roles starts with SystemAccess alone. Every record in the
            // administrator's array is also returned by GetPermissions, but GetPermissions returns
            // three more that no role here is given: ManageMaterialProductGroups,
            // ManageCustomerReports1 and ManageCustomerReports2.
            return new[]
           {
                new DefaultPermissionRecord
                {
                    // The role names come from SystemUserRoleNames and are written with their full
                    // namespace because the file imports only System.Collections.Generic and
                    // CaldeTec.Core.Domain.Security. The administrator's array repeats the
                    // GetPermissions entries by hand rather than calling that method, so adding a
                    // record to one list leaves the other unchanged.
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.SystemAdministrator,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                        ManageCountries,
                        ManageCities,
                        ManageTowns,
                        ManageUsers,
                        ManageUserRoles,
                        ManageAcl,
                        ManageMessageTemplates,
                        ManageDashboardPanels,
                        ManageSettings,
                        ManageLanguages,
                        ManageCurrencies,
                        ManageActivityLog,
                        ManageEmailAccounts,
                        ManageBanks,
                        ManageBankAccounts,
                        ManageSystemLog,
                        ManageMessageQueue,
                        ManageScheduleTasks,
                        ManageMembershipPackages,
                        ManageWidgets,
                        ManageCompanyTransportationLicenseUploads,
                        
                        ManageCashFlow,
                        ManageInvoice,
                        ManageRevenue,

                        ManageClients,
                        ManageClientCompanySubscriptions,
                        ManageCompanyFinder,

                        ManageCompanies,
                        ManageCompanyBonuses,
                        ManageCompanyCarrierVendors,
                        ManageCompanyCategories,
                        ManageCompanyTransportationLicenses,
                        ManageCompanyVehiclePortfolio,
                        ManageCompanyUsers,

                        ManageCustomers,

                        ManageLoadingRamps,
                        ManageLoadingRampSchedules,
                        ManageLoadingRampSchedulePatterns,
                        ManageLoadingRampSchedulePatternTimes,

                        ManageMaterials,
                        ManageMaterialGroups,
                        CreateOrUpdateMaterialGroup,
                        DeleteMaterialGroup,
                        ManageTransportationLicenses,
                        ManageTransportDestinations,

                        ManageTransportOrders,
                        ManageTransportOrdersAssigned,
                        ManageTransportOrdersOpened,
                        CreateTransportOrder,
                        ManageTransportOrderAttachments,
                        ManageTransportOrderHistory,
                        ManageTransportOrderVehicleMaterials,
                        ManageTransportOrderStatuses,
                        ManageTransportOrderVehicles,
                        ManageTransportOrderVehicleRoutes,
                        ManageTransportOrderVehicleRouteHistory,
                        TransportOrderEdit,

                        ManageTransportRequests,
                        ManageMyTransportRequests,
                        CreateSpotTransportRequest,
                        CreateProjectTransportRequest,
                        ManageTransportRequestBiddings,
                        ManageTransportRequestMyBiddings,
                        ManageTransportRequestBiddingStatuses,
                        ManageTransportRequestDestinations,
                        ManageTransportRequestDestinationTypes,
                        ManageTransportRequestDestinationMaterials,
                        ManageTransportRequestInvitees,
                        ManageTransportRequestStatuses,
                        ManageTransportRequestWatchLists,

                        ManageTransportStatuses,
                        ManageTransportVehicles,
                        ManageTransportVehicleBoxTypes,
                        CreateOrUpdateTransportVehicleBoxType,
                        DeleteTransportVehicleBoxType,
                        ManageTransportVehicleReturnLoadPlan,
                        ManageTransportVehicleTypes,
                        CreateOrUpdateTransportVehicleType,
                        DeleteTransportVehicleType,

                        ManageUnitOfMeasures,

                        ManageUserMessages,
                        
                        ManageVehicleBrands,
                        ManageVehicleBrandModels,

                        ManageBlog,
                        
                        ManagePlugins,
                        ManageTickets,

                        ManageReports,

                        ManageRegions,
                        ManageFuelConsumptionRate,
                        ManageTransportVehicleWage,

                        ManageFreightPrice,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.Operational,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.Driver,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.Support,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.SystemClient,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.BrokerAdministrator,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.BrokerEmployee,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.LogisticsCarrierAdministrator,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.LogisticsCarrierEmployee,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.ShipperAdministrator,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
                new DefaultPermissionRecord
                {
                    UserRoleSystemName = CaldeTec.Core.Domain.Users.SystemUserRoleNames.ShipperEmployee,
                    PermissionRecords = new[]
                    {
                        SystemAccess,
                    }
                },
            };



        }
    }
}
