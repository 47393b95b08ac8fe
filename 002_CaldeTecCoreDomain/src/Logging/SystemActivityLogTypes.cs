/*
 * Defines a fixed catalogue of activity-log categories as shared static ActivityLogType instances,
 * each pairing a machine keyword with a Turkish display name and an Enabled flag that every entry
 * here sets to true. Each instance is built once by an object initializer when the type's static
 * fields are initialized, and callers reach it through the class name. Most keywords take the form
 * Entity.Action, with Insert, Update or Delete as the action and, for a few entities, workflow
 * verbs such as Accept, Cancel, Revise or Approve. The entries do not refer to each other, so the
 * order in which they are written has no effect on their values.
 */
namespace CaldeTec.Core.Domain.Logging
{
    /// <summary>
    /// Holds only static readonly fields, so readonly fixes which object each field points to, not
    /// that object's contents; any change made to an entry's properties through one of these fields
    /// is seen by every other reader of the same field. The class is not declared static, so it can
    /// be instantiated, but an instance offers nothing that the type name does not already expose.
    /// </summary>
    public class SystemActivityLogTypes
    {
        /// <summary>
        /// Login category, keyword "PublicStore.Login", whose display name means "logged in". The
        /// first six initializers end with a trailing comma after Enabled, which C# accepts and
        /// which leaves the built object the same as the entries that omit it.
        /// </summary>
        public static readonly ActivityLogType PublicStoreLogin = new ActivityLogType()
        {
            SystemKeyword = "PublicStore.Login",
            Name = "Giriş Yapıldı",
            Enabled = true,
        };

        /// <summary>
        /// Pairs with the login entry above: the keywords differ only in the last segment, "Login"
        /// versus "Logout", and the display name means "logged out".
        /// </summary>
        public static readonly ActivityLogType PublicStoreLogout = new ActivityLogType()
        {
            SystemKeyword = "PublicStore.Logout",
            Name = "Çıkış Yapıldı",
            Enabled = true,
        };

        /// <summary>
        /// The keyword "UserPasswordChanged" has no dot, so splitting it on '.' yields one segment
        /// instead of an entity and an action. It is a separate category from AccountChangePassword
        /// below; a lookup by one of the two keywords never returns the other.
        /// </summary>
        public static readonly ActivityLogType UserPasswordChanged = new ActivityLogType()
        {
            SystemKeyword = "UserPasswordChanged",
            Name = "Kullanıcı Şifresi Değiştirildi",
            Enabled = true,
        };

        /// <summary>
        /// Keyword "Account.ChangePassword", display name "password changed", which is shorter than
        /// the "user password changed" text above, so any listing by display name shows the two
        /// password categories as different rows.
        /// </summary>
        public static readonly ActivityLogType AccountChangePassword = new ActivityLogType()
        {
            SystemKeyword = "Account.ChangePassword",
            Name = "Şifre Değiştirildi",
            Enabled = true,
        };

        /// <summary>
        /// The field name ends in "Updated", but the keyword is "Account.UserInfo.Update" with
        /// three segments: splitting on '.' gives "Account", "UserInfo" and "Update", so code that
        /// expects exactly two parts would see the entity as "Account" with an extra middle part.
        /// The display name means "user profile changed".
        /// </summary>
        public static readonly ActivityLogType AccountUserInfoUpdated = new ActivityLogType()
        {
            SystemKeyword = "Account.UserInfo.Update",
            Name = "Kullanıcı Profili Değiştirildi",
            Enabled = true,
        };

        /// <summary>
        /// Same three-segment shape as the user-info entry: "Account.CompanyInfo.Update" splits
        /// into "Account", "CompanyInfo" and "Update". The display name refers to the company
        /// profile.
        /// </summary>
        public static readonly ActivityLogType AccountCompanyInfoUpdated = new ActivityLogType()
        {
            SystemKeyword = "Account.CompanyInfo.Update",
            Name = "Firma Profili Değiştirildi",
            Enabled = true,
        };


        /// <summary>
        /// Starts a group of six keywords with no dot (AddNewUser, EditUser, DeleteUser and the
        /// three role entries) that use Add, Edit and Delete instead of Insert, Update and Delete.
        /// A search for keywords ending in ".Insert" or ".Update" does not match any of these six.
        /// </summary>
        public static readonly ActivityLogType AddNewUser = new ActivityLogType()
        {
            SystemKeyword = "AddNewUser",
            Name = "Yeni Kullanıcı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "EditUser", display name "user updated"; it is the update counterpart of
        /// AddNewUser even though it uses the verb Edit.
        /// </summary>
        public static readonly ActivityLogType EditUser = new ActivityLogType()
        {
            SystemKeyword = "EditUser",
            Name = "Kullanıcı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "DeleteUser" has the verb at the front, the reverse of the later "Entity.Delete"
        /// form, so a suffix search for ".Delete" skips it.
        /// </summary>
        public static readonly ActivityLogType DeleteUser = new ActivityLogType()
        {
            SystemKeyword = "DeleteUser",
            Name = "Kullanıcı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Role counterpart of AddNewUser; "AddNewUserRole" begins with the text "AddNewUser", so a
        /// prefix match on "AddNewUser" returns both this entry and the user entry.
        /// </summary>
        public static readonly ActivityLogType AddNewUserRole = new ActivityLogType()
        {
            SystemKeyword = "AddNewUserRole",
            Name = "Rol Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "EditUserRole", display name "role updated"; like EditUser, it has no dot
        /// separator.
        /// </summary>
        public static readonly ActivityLogType EditUserRole = new ActivityLogType()
        {
            SystemKeyword = "EditUserRole",
            Name = "Rol Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "DeleteUserRole", display name "role deleted"; a prefix match on "DeleteUser"
        /// also returns this entry alongside DeleteUser.
        /// </summary>
        public static readonly ActivityLogType DeleteUserRole = new ActivityLogType()
        {
            SystemKeyword = "DeleteUserRole",
            Name = "Rol Silindi",
            Enabled = true
        };
        /// <summary>
        /// The field name is singular, but the keyword prefix is plural: "Currencies.Delete".
        /// Building a keyword from the field name would give "Currency.Delete", which matches no
        /// entry in this class, so keyword strings must be taken exactly as written here.
        /// </summary>
        public static readonly ActivityLogType CurrencyDelete = new ActivityLogType()
        {
            SystemKeyword = "Currencies.Delete",
            Name = "Para Birimi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Currencies.Insert", display name "currency added"; it uses the same plural
        /// prefix as the delete entry above.
        /// </summary>
        public static readonly ActivityLogType CurrencyInsert = new ActivityLogType()
        {
            SystemKeyword = "Currencies.Insert",
            Name = "Para Birimi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Completes the currency trio with "Currencies.Update"; the three entries share one prefix
        /// and differ only after the dot.
        /// </summary>
        public static readonly ActivityLogType CurrencyUpdate = new ActivityLogType()
        {
            SystemKeyword = "Currencies.Update",
            Name = "Para Birimi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The only email entry: keyword "Emails.Insert", and the display name means "added to the
        /// email sending queue", so the text describes queuing rather than delivery. The prefix
        /// "Emails" is different from the "EmailAccounts" prefix used further down.
        /// </summary>
        public static readonly ActivityLogType EmailInsert = new ActivityLogType()
        {
            SystemKeyword = "Emails.Insert",
            Name = "E-posta Gönderim Kuyruğuna Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Language entries follow the plural-prefix style of the currency entries: the keyword is
        /// "Languages.Delete", not "Language.Delete".
        /// </summary>
        public static readonly ActivityLogType LanguageDelete = new ActivityLogType()
        {
            SystemKeyword = "Languages.Delete",
            Name = "Dil Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Languages.Insert", display name "language added".
        /// </summary>
        public static readonly ActivityLogType LanguageInsert = new ActivityLogType()
        {
            SystemKeyword = "Languages.Insert",
            Name = "Dil Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Languages.Update", display name "language updated".
        /// </summary>
        public static readonly ActivityLogType LanguageUpdate = new ActivityLogType()
        {
            SystemKeyword = "Languages.Update",
            Name = "Dil Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Settings have only an update category here, keyword "Settings.Update", and the display
        /// name means "system settings updated".
        /// </summary>
        public static readonly ActivityLogType SettingsUpdate = new ActivityLogType()
        {
            SystemKeyword = "Settings.Update",
            Name = "Sistem Ayarları Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword prefix "EmailAccounts" is plural and distinct from "Emails", so a prefix match
        /// on "Email" returns both the queue entry and these three account entries.
        /// </summary>
        public static readonly ActivityLogType EmailAccountDelete = new ActivityLogType()
        {
            SystemKeyword = "EmailAccounts.Delete",
            Name = "E-posta Hesabı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "EmailAccounts.Insert", display name "email account added".
        /// </summary>
        public static readonly ActivityLogType EmailAccountInsert = new ActivityLogType()
        {
            SystemKeyword = "EmailAccounts.Insert",
            Name = "E-posta Hesabı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "EmailAccounts.Update", display name "email account updated".
        /// </summary>
        public static readonly ActivityLogType EmailAccountUpdate = new ActivityLogType()
        {
            SystemKeyword = "EmailAccounts.Update",
            Name = "E-posta Hesabı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Country keywords use the plural prefix "Countries"; the display name means "country
        /// deleted".
        /// </summary>
        public static readonly ActivityLogType CountryDelete = new ActivityLogType()
        {
            SystemKeyword = "Countries.Delete",
            Name = "Ülke Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Countries.Insert", display name "country added".
        /// </summary>
        public static readonly ActivityLogType CountryInsert = new ActivityLogType()
        {
            SystemKeyword = "Countries.Insert",
            Name = "Ülke Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Countries.Update", display name "country updated".
        /// </summary>
        public static readonly ActivityLogType CountryUpdate = new ActivityLogType()
        {
            SystemKeyword = "Countries.Update",
            Name = "Ülke Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// City keywords use the plural prefix "Cities"; the display name means "city deleted".
        /// </summary>
        public static readonly ActivityLogType CityDelete = new ActivityLogType()
        {
            SystemKeyword = "Cities.Delete",
            Name = "Şehir Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Cities.Insert", display name "city added".
        /// </summary>
        public static readonly ActivityLogType CityInsert = new ActivityLogType()
        {
            SystemKeyword = "Cities.Insert",
            Name = "Şehir Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Cities.Update", display name "city updated".
        /// </summary>
        public static readonly ActivityLogType CityUpdate = new ActivityLogType()
        {
            SystemKeyword = "Cities.Update",
            Name = "Şehir Güncellendi",
            Enabled = true
        };


        /// <summary>
        /// Keyword prefix "Towns" is plural, while the display name uses the Turkish word for
        /// district ("İlçe").
        /// </summary>
        public static readonly ActivityLogType TownDelete = new ActivityLogType()
        {
            SystemKeyword = "Towns.Delete",
            Name = "İlçe Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Towns.Insert", display name "district added".
        /// </summary>
        public static readonly ActivityLogType TownInsert = new ActivityLogType()
        {
            SystemKeyword = "Towns.Insert",
            Name = "İlçe Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Towns.Update", the last entry here with a plural prefix; the entries after it
        /// use singular entity names such as "CompanyCategory".
        /// </summary>
        public static readonly ActivityLogType TownUpdate = new ActivityLogType()
        {
            SystemKeyword = "Towns.Update",
            Name = "İlçe Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// First singular-prefix entry: "CompanyCategory.Delete". Its display name means "company
        /// category deleted".
        /// </summary>
        public static readonly ActivityLogType CompanyCategoryDelete = new ActivityLogType()
        {
            SystemKeyword = "CompanyCategory.Delete",
            Name = "Firma Kategorisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CompanyCategory.Insert", display name "company category added".
        /// </summary>
        public static readonly ActivityLogType CompanyCategoryInsert = new ActivityLogType()
        {
            SystemKeyword = "CompanyCategory.Insert",
            Name = "Firma Kategorisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CompanyCategory.Update", display name "company category updated".
        /// </summary>
        public static readonly ActivityLogType CompanyCategoryUpdate = new ActivityLogType()
        {
            SystemKeyword = "CompanyCategory.Update",
            Name = "Firma Kategorisi Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// Keyword prefix "TransportationLicense" is also the tail of
        /// "CompanyTransportationLicense" further down, so a substring search for
        /// "TransportationLicense" matches both groups, while a prefix search matches only this
        /// one.
        /// </summary>
        public static readonly ActivityLogType TransportationLicenseDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportationLicense.Delete",
            Name = "Taşıma Lisansı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportationLicense.Insert", display name "transport license added".
        /// </summary>
        public static readonly ActivityLogType TransportationLicenseInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportationLicense.Insert",
            Name = "Taşıma Lisansı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportationLicense.Update", display name "transport license updated".
        /// </summary>
        public static readonly ActivityLogType TransportationLicenseUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportationLicense.Update",
            Name = "Taşıma Lisansı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// A prefix match on "TransportOrder" returns this "TransportOrderStatus.Delete" entry as
        /// well as the TransportOrder entries, because the status keyword starts with the same
        /// text; matching on "TransportOrder." with the dot separates them.
        /// </summary>
        public static readonly ActivityLogType TransportOrderStatusDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderStatus.Delete",
            Name = "Taşıma Emri Durumu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderStatus.Insert", display name "transport order status added".
        /// </summary>
        public static readonly ActivityLogType TransportOrderStatusInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderStatus.Insert",
            Name = "Taşıma Emri Durumu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderStatus.Update", display name "transport order status updated".
        /// </summary>
        public static readonly ActivityLogType TransportOrderStatusUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderStatus.Update",
            Name = "Taşıma Emri Durumu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The status of a tender bid ("İhale Teklif Durumu"); its keyword prefix
        /// "TransportRequestBiddingStatus" begins with "TransportRequestBidding", the prefix of the
        /// bid workflow entries below.
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingStatusDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBiddingStatus.Delete",
            Name = "İhale Teklif Durumu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestBiddingStatus.Insert", display name "tender bid status added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingStatusInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBiddingStatus.Insert",
            Name = "İhale Teklif Durumu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestBiddingStatus.Update", display name "tender bid status
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingStatusUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBiddingStatus.Update",
            Name = "İhale Teklif Durumu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Tender destination type, distinct from the TransportRequestDestination route entries and
        /// from TransportDestinationType, whose display name speaks of address type; all three
        /// keyword prefixes contain "Destination".
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestinationType.Delete",
            Name = "İhale Varış Noktası Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestDestinationType.Insert", display name "tender destination type
        /// added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestinationType.Insert",
            Name = "İhale Varış Noktası Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestDestinationType.Update", display name "tender destination type
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestinationType.Update",
            Name = "İhale Varış Noktası Tipi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Tender status; the keyword "TransportRequestStatus.Delete" shares the "TransportRequest"
        /// prefix with every other tender entry, so prefix grouping by that text mixes status
        /// records with tenders.
        /// </summary>
        public static readonly ActivityLogType TransportRequestStatusDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestStatus.Delete",
            Name = "İhale Durumu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestStatus.Insert", display name "tender status added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestStatusInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestStatus.Insert",
            Name = "İhale Durumu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestStatus.Update", display name "tender status updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestStatusUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestStatus.Update",
            Name = "İhale Durumu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Transport status, separate from TransportVehicleStatus and TransportOrderStatus; its
        /// display name means "transport status deleted".
        /// </summary>
        public static readonly ActivityLogType TransportStatusDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportStatus.Delete",
            Name = "Taşıma Durumu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportStatus.Insert", display name "transport status added".
        /// </summary>
        public static readonly ActivityLogType TransportStatusInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportStatus.Insert",
            Name = "Taşıma Durumu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportStatus.Update", display name "transport status updated".
        /// </summary>
        public static readonly ActivityLogType TransportStatusUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportStatus.Update",
            Name = "Taşıma Durumu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Vehicle body type ("Araç Kasa Tipi"); the TillType entries further down also have
        /// display names starting with "Araç Kasa", so the two groups differ in their last word,
        /// type versus brand.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleBoxTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleBoxType.Delete",
            Name = "Araç Kasa Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleBoxType.Insert", display name "vehicle body type added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleBoxTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleBoxType.Insert",
            Name = "Araç Kasa Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleBoxType.Update", display name "vehicle body type updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleBoxTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleBoxType.Update",
            Name = "Araç Kasa Tipi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Vehicle type; the later keyword prefix "TransportVehicleTypeWage" starts with
        /// "TransportVehicleType", so a prefix search on that text without the dot also returns the
        /// wage entries.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleType.Delete",
            Name = "Araç Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleType.Insert", display name "vehicle type added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleType.Insert",
            Name = "Araç Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleType.Update", display name "vehicle type updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleType.Update",
            Name = "Araç Tipi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Unit of measure; the display name means "unit of measure deleted".
        /// </summary>
        public static readonly ActivityLogType UnitOfMeasureDelete = new ActivityLogType()
        {
            SystemKeyword = "UnitOfMeasure.Delete",
            Name = "Ölçü Birimi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UnitOfMeasure.Insert", display name "unit of measure added".
        /// </summary>
        public static readonly ActivityLogType UnitOfMeasureInsert = new ActivityLogType()
        {
            SystemKeyword = "UnitOfMeasure.Insert",
            Name = "Ölçü Birimi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UnitOfMeasure.Update", display name "unit of measure updated".
        /// </summary>
        public static readonly ActivityLogType UnitOfMeasureUpdate = new ActivityLogType()
        {
            SystemKeyword = "UnitOfMeasure.Update",
            Name = "Ölçü Birimi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// User status; the keyword prefix "UserStatus" shares no prefix with "UserPasswordChanged"
        /// or "UserCreditTransaction" beyond "User".
        /// </summary>
        public static readonly ActivityLogType UserStatusDelete = new ActivityLogType()
        {
            SystemKeyword = "UserStatus.Delete",
            Name = "Kullanıcı Durumu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UserStatus.Insert", display name "user status added".
        /// </summary>
        public static readonly ActivityLogType UserStatusInsert = new ActivityLogType()
        {
            SystemKeyword = "UserStatus.Insert",
            Name = "Kullanıcı Durumu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UserStatus.Update", display name "user status updated".
        /// </summary>
        public static readonly ActivityLogType UserStatusUpdate = new ActivityLogType()
        {
            SystemKeyword = "UserStatus.Update",
            Name = "Kullanıcı Durumu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Vehicle brand; unlike most vehicle entries, the keyword has no "Transport" prefix, so a
        /// prefix search on "TransportVehicle" does not find the brand or brand-model entries.
        /// </summary>
        public static readonly ActivityLogType VehicleBrandDelete = new ActivityLogType()
        {
            SystemKeyword = "VehicleBrand.Delete",
            Name = "Araç Markası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "VehicleBrand.Insert", display name "vehicle brand added".
        /// </summary>
        public static readonly ActivityLogType VehicleBrandInsert = new ActivityLogType()
        {
            SystemKeyword = "VehicleBrand.Insert",
            Name = "Araç Markası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "VehicleBrand.Update", display name "vehicle brand updated".
        /// </summary>
        public static readonly ActivityLogType VehicleBrandUpdate = new ActivityLogType()
        {
            SystemKeyword = "VehicleBrand.Update",
            Name = "Araç Markası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Brand model; "VehicleBrandModel" begins with "VehicleBrand", so only a match that
        /// includes the dot ("VehicleBrand.") keeps brand and model entries apart.
        /// </summary>
        public static readonly ActivityLogType VehicleBrandModelDelete = new ActivityLogType()
        {
            SystemKeyword = "VehicleBrandModel.Delete",
            Name = "Araç Marka Modeli Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "VehicleBrandModel.Insert", display name "vehicle brand model added".
        /// </summary>
        public static readonly ActivityLogType VehicleBrandModelInsert = new ActivityLogType()
        {
            SystemKeyword = "VehicleBrandModel.Insert",
            Name = "Araç Marka Modeli Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "VehicleBrandModel.Update", display name "vehicle brand model updated".
        /// </summary>
        public static readonly ActivityLogType VehicleBrandModelUpdate = new ActivityLogType()
        {
            SystemKeyword = "VehicleBrandModel.Update",
            Name = "Araç Marka Modeli Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The vehicle itself, with the display name "vehicle deleted"; the many other
        /// "TransportVehicle…" prefixes (types, expenses, clearance and more) all begin with this
        /// text.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicle.Delete",
            Name = "Araç Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicle.Insert", display name "vehicle added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicle.Insert",
            Name = "Araç Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicle.Update", display name "vehicle updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicle.Update",
            Name = "Araç Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Destination ("Varış Noktası"); other prefixes such as "TransportDestinationPrice" and
        /// "TransportDestinationDistance" extend this text.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportDestination.Delete",
            Name = "Varış Noktası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestination.Insert", display name "destination added".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportDestination.Insert",
            Name = "Varış Noktası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestination.Update", display name "destination updated".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportDestination.Update",
            Name = "Varış Noktası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Display name "transport fee deleted". The TransportDestinationCityPrice entries below
        /// use exactly the same three display names, so only SystemKeyword tells the two price
        /// categories apart.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationPriceDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationPrice.Delete",
            Name = "Taşıma Bedeli Silindi",
            Enabled = true
        };
        /// <summary>
        /// Same Name text as TransportDestinationCityPriceInsert ("transport fee added"); the
        /// keywords differ.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationPriceInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationPrice.Insert",
            Name = "Taşıma Bedeli Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Same Name text as TransportDestinationCityPriceUpdate ("transport fee updated"); the
        /// keywords differ.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationPriceUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationPrice.Update",
            Name = "Taşıma Bedeli Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// City-level price; its Name strings repeat those of the TransportDestinationPrice group
        /// above, while its keyword adds "City" to that prefix.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationCityPriceDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationCityPrice.Delete",
            Name = "Taşıma Bedeli Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationCityPrice.Insert", with the same display text as the
        /// destination price insert entry.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationCityPriceInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationCityPrice.Insert",
            Name = "Taşıma Bedeli Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationCityPrice.Update", with the same display text as the
        /// destination price update entry.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationCityPriceUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationCityPrice.Update",
            Name = "Taşıma Bedeli Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// A company's transport license, keyword prefix "CompanyTransportationLicense"; the
        /// display name adds "Firma" (company) to the license text used by the
        /// TransportationLicense group.
        /// </summary>
        public static readonly ActivityLogType CompanyTransportationLicenseDelete = new ActivityLogType()
        {
            SystemKeyword = "CompanyTransportationLicense.Delete",
            Name = "Firma Taşıma Lisansı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CompanyTransportationLicense.Insert", display name "company transport license
        /// added".
        /// </summary>
        public static readonly ActivityLogType CompanyTransportationLicenseInsert = new ActivityLogType()
        {
            SystemKeyword = "CompanyTransportationLicense.Insert",
            Name = "Firma Taşıma Lisansı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CompanyTransportationLicense.Update", display name "company transport license
        /// updated".
        /// </summary>
        public static readonly ActivityLogType CompanyTransportationLicenseUpdate = new ActivityLogType()
        {
            SystemKeyword = "CompanyTransportationLicense.Update",
            Name = "Firma Taşıma Lisansı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Only Delete and Insert exist here for this entity, and the display name means "company
        /// connection deleted". The keyword uses the spelling "ClientCompanySubsciption", so any
        /// string match against it has to use that exact spelling.
        /// </summary>
        public static readonly ActivityLogType ClientCompanySubsciptionDelete = new ActivityLogType()
        {
            SystemKeyword = "ClientCompanySubsciption.Delete",
            Name = "Firma Bağlantısı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "ClientCompanySubsciption.Insert", display name "company connection added".
        /// </summary>
        public static readonly ActivityLogType ClientCompanySubsciptionInsert = new ActivityLogType()
        {
            SystemKeyword = "ClientCompanySubsciption.Insert",
            Name = "Firma Bağlantısı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Tender ("İhale") itself; keyword "TransportRequest.Delete". Nearly every tender-related
        /// entry below starts with "TransportRequest", so grouping by that prefix without the dot
        /// returns far more than tender records.
        /// </summary>
        public static readonly ActivityLogType TransportRequestDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequest.Delete",
            Name = "İhale Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequest.Insert", display name "tender added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequest.Insert",
            Name = "İhale Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequest.Update", display name "tender updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequest.Update",
            Name = "İhale Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Tender route ("İhale Rotası"); the prefix "TransportRequestDestination" is also the
        /// start of the destination-type and destination-material prefixes.
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestination.Delete",
            Name = "İhale Rotası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestDestination.Insert", display name "tender route added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestination.Insert",
            Name = "İhale Rotası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestDestination.Update", display name "tender route updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestination.Update",
            Name = "İhale Rotası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Material on a tender route ("Rota Malzemesi"); keyword prefix
        /// "TransportRequestDestinationMaterial".
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationMaterialDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestinationMaterial.Delete",
            Name = "Rota Malzemesi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestDestinationMaterial.Insert", display name "route material
        /// added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationMaterialInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestinationMaterial.Insert",
            Name = "Rota Malzemesi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestDestinationMaterial.Update", display name "route material
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestDestinationMaterialUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestDestinationMaterial.Update",
            Name = "Rota Malzemesi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Material master record; "Material" is a prefix of "MaterialGroup" and
        /// "MaterialProductGroup", so "Material." with the dot is needed to pick only these three.
        /// </summary>
        public static readonly ActivityLogType MaterialDelete = new ActivityLogType()
        {
            SystemKeyword = "Material.Delete",
            Name = "Malzeme Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Material.Insert", display name "material added".
        /// </summary>
        public static readonly ActivityLogType MaterialInsert = new ActivityLogType()
        {
            SystemKeyword = "Material.Insert",
            Name = "Malzeme Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Material.Update", display name "material updated".
        /// </summary>
        public static readonly ActivityLogType MaterialUpdate = new ActivityLogType()
        {
            SystemKeyword = "Material.Update",
            Name = "Malzeme Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Material group; its display name means "material group deleted", while
        /// MaterialProductGroup at the end of the class uses a load-type wording.
        /// </summary>
        public static readonly ActivityLogType MaterialGroupDelete = new ActivityLogType()
        {
            SystemKeyword = "MaterialGroup.Delete",
            Name = "Malzeme Grubu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "MaterialGroup.Insert", display name "material group added".
        /// </summary>
        public static readonly ActivityLogType MaterialGroupInsert = new ActivityLogType()
        {
            SystemKeyword = "MaterialGroup.Insert",
            Name = "Malzeme Grubu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "MaterialGroup.Update", display name "material group updated".
        /// </summary>
        public static readonly ActivityLogType MaterialGroupUpdate = new ActivityLogType()
        {
            SystemKeyword = "MaterialGroup.Update",
            Name = "Malzeme Grubu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The keyword says "TillType" while the display name means "vehicle body brand", so the
        /// Name text, not the keyword, carries the brand wording.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTillTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTillType.Delete",
            Name = "Araç Kasa Markası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleTillType.Insert", display name "vehicle body brand added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTillTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTillType.Insert",
            Name = "Araç Kasa Markası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleTillType.Update", display name "vehicle body brand updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTillTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTillType.Update",
            Name = "Araç Kasa Markası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword prefix "TransportVehicleClimateType"; the display name speaks of a vehicle
        /// climate-unit brand.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleClimateTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClimateType.Delete",
            Name = "Araç Klima Markası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleClimateType.Insert", display name "vehicle climate brand
        /// added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleClimateTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClimateType.Insert",
            Name = "Araç Klima Markası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleClimateType.Update", display name "vehicle climate brand
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleClimateTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClimateType.Update",
            Name = "Araç Klima Markası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword prefix "TransportVehicleLiftType"; the display name speaks of a vehicle lift
        /// brand.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleLiftTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleLiftType.Delete",
            Name = "Araç Asansör Markası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleLiftType.Insert", display name "vehicle lift brand added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleLiftTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleLiftType.Insert",
            Name = "Araç Asansör Markası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleLiftType.Update", display name "vehicle lift brand updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleLiftTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleLiftType.Update",
            Name = "Araç Asansör Markası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Vehicle insurance company; display name "vehicle insurance company deleted".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleInsuranceCompanyDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleInsuranceCompany.Delete",
            Name = "Araç Sigorta Firması Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleInsuranceCompany.Insert", display name "vehicle insurance
        /// company added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleInsuranceCompanyInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleInsuranceCompany.Insert",
            Name = "Araç Sigorta Firması Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleInsuranceCompany.Update", display name "vehicle insurance
        /// company updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleInsuranceCompanyUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleInsuranceCompany.Update",
            Name = "Araç Sigorta Firması Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Ownership status, keyword prefix "VehicleOwnershipStatus" without "Transport"; the later
        /// TransportVehicleOwnershipType group is a separate category whose display names say
        /// "type" instead of "status".
        /// </summary>
        public static readonly ActivityLogType VehicleOwnershipStatusDelete = new ActivityLogType()
        {
            SystemKeyword = "VehicleOwnershipStatus.Delete",
            Name = "Araç Sahiplik Durumu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "VehicleOwnershipStatus.Insert", display name "vehicle ownership status added".
        /// </summary>
        public static readonly ActivityLogType VehicleOwnershipStatusInsert = new ActivityLogType()
        {
            SystemKeyword = "VehicleOwnershipStatus.Insert",
            Name = "Araç Sahiplik Durumu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "VehicleOwnershipStatus.Update", display name "vehicle ownership status
        /// updated".
        /// </summary>
        public static readonly ActivityLogType VehicleOwnershipStatusUpdate = new ActivityLogType()
        {
            SystemKeyword = "VehicleOwnershipStatus.Update",
            Name = "Araç Sahiplik Durumu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// A company invited to a tender ("İhale Firma Daveti"); separate from
        /// TransportRequestBiddingInvite below, which records inviting a company to a negotiation
        /// about a bid.
        /// </summary>
        public static readonly ActivityLogType TransportRequestInviteeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestInvitee.Delete",
            Name = "İhale Firma Daveti Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestInvitee.Insert", display name "tender company invitation
        /// added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestInviteeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestInvitee.Insert",
            Name = "İhale Firma Daveti Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestInvitee.Update", display name "tender company invitation
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestInviteeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestInvitee.Update",
            Name = "İhale Firma Daveti Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Starts the bid group, which has eight actions: Accept, Cancel, Delete, Deny, Invite,
        /// Insert, Revise and Update. Code that assumes only Insert, Update and Delete after the
        /// dot meets five extra verbs here; this one means "bid accepted".
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingAccept = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBidding.Accept",
            Name = "Teklif Kabul Edildi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestBidding.Cancel", display name "bid cancelled"; a separate
        /// category from Delete, so cancelling and deleting a bid log under different keywords.
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingCancel = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBidding.Cancel",
            Name = "Teklif İptal Edildi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestBidding.Delete", display name "bid deleted".
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBidding.Delete",
            Name = "Teklif Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestBidding.Deny", display name "bid rejected"; the verb in the
        /// keyword is Deny, not Reject.
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingDeny = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBidding.Deny",
            Name = "Teklif Reddedildi",
            Enabled = true
        };
        /// <summary>
        /// The display name contains a comma and means "company invited to negotiation"; the text
        /// is stored exactly as written, punctuation included.
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingInvite = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBidding.Invite",
            Name = "Firma, Görüşmeye Davet Edildi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestBidding.Insert", display name "bid added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBidding.Insert",
            Name = "Teklif Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestBidding.Revise"; the display name means "revision requested for
        /// the bid", describing a request rather than a completed change.
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingRevise = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBidding.Revise",
            Name = "Teklif İçin Revize İstendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestBidding.Update", the last of the eight bid actions; display
        /// name "bid updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestBiddingUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestBidding.Update",
            Name = "Teklif Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Transport order ("Taşıma Emri"); the attachment, vehicle, template and standard-expense
        /// prefixes all start with "TransportOrder".
        /// </summary>
        public static readonly ActivityLogType TransportOrderDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportOrder.Delete",
            Name = "Taşıma Emri Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrder.Insert", display name "transport order added".
        /// </summary>
        public static readonly ActivityLogType TransportOrderInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportOrder.Insert",
            Name = "Taşıma Emri Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrder.Update", display name "transport order updated".
        /// </summary>
        public static readonly ActivityLogType TransportOrderUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportOrder.Update",
            Name = "Taşıma Emri Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The keyword says "Attachment" while the display name says "transport order file".
        /// </summary>
        public static readonly ActivityLogType TransportOrderAttachmentDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderAttachment.Delete",
            Name = "Taşıma Emri Dosyası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderAttachment.Insert", display name "transport order file added".
        /// </summary>
        public static readonly ActivityLogType TransportOrderAttachmentInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderAttachment.Insert",
            Name = "Taşıma Emri Dosyası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderAttachment.Update", display name "transport order file updated".
        /// </summary>
        public static readonly ActivityLogType TransportOrderAttachmentUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderAttachment.Update",
            Name = "Taşıma Emri Dosyası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Vehicle assignment on a transport order; display name "transport order vehicle
        /// assignment deleted".
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicle.Delete",
            Name = "Taşıma Emri Araç Ataması Silindi",
            Enabled = true
        };
        /// <summary>
        /// The insert entry's display name says the assignment was "made" (Yapıldı) instead of
        /// "added" (Eklendi), unlike most insert entries here.
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicle.Insert",
            Name = "Taşıma Emri Araç Ataması Yapıldı",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderVehicle.Update", display name "vehicle assignment updated".
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicle.Update",
            Name = "Taşıma Emri Araç Ataması Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Route of a vehicle assigned to a transport order; the prefix
        /// "TransportOrderVehicleRoute" extends "TransportOrderVehicle".
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleRouteDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicleRoute.Delete",
            Name = "Taşıma Emri Atanmış Araç Rotası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderVehicleRoute.Insert", display name "assigned vehicle route
        /// added".
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleRouteInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicleRoute.Insert",
            Name = "Taşıma Emri Atanmış Araç Rotası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderVehicleRoute.Update", display name "assigned vehicle route
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleRouteUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicleRoute.Update",
            Name = "Taşıma Emri Atanmış Araç Rotası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Material carried by an assigned vehicle; its prefix also extends
        /// "TransportOrderVehicle".
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleMaterialDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicleMaterial.Delete",
            Name = "Taşıma Emri Atanmış Araç Malzemesi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderVehicleMaterial.Insert", display name "assigned vehicle material
        /// added".
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleMaterialInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicleMaterial.Insert",
            Name = "Taşıma Emri Atanmış Araç Malzemesi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderVehicleMaterial.Update", display name "assigned vehicle material
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportOrderVehicleMaterialUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderVehicleMaterial.Update",
            Name = "Taşıma Emri Atanmış Araç Malzemesi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Membership package; display name "membership package deleted".
        /// </summary>
        public static readonly ActivityLogType MembershipPackageDelete = new ActivityLogType()
        {
            SystemKeyword = "MembershipPackage.Delete",
            Name = "Üyelik Paketi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "MembershipPackage.Insert", display name "membership package added".
        /// </summary>
        public static readonly ActivityLogType MembershipPackageInsert = new ActivityLogType()
        {
            SystemKeyword = "MembershipPackage.Insert",
            Name = "Üyelik Paketi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "MembershipPackage.Update", display name "membership package updated".
        /// </summary>
        public static readonly ActivityLogType MembershipPackageUpdate = new ActivityLogType()
        {
            SystemKeyword = "MembershipPackage.Update",
            Name = "Üyelik Paketi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The keyword names a credit transaction, but the display name says only "user credit
        /// deleted".
        /// </summary>
        public static readonly ActivityLogType UserCreditTransactionDelete = new ActivityLogType()
        {
            SystemKeyword = "UserCreditTransaction.Delete",
            Name = "Kullanıcı Kredisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UserCreditTransaction.Insert", display name "user credit added".
        /// </summary>
        public static readonly ActivityLogType UserCreditTransactionInsert = new ActivityLogType()
        {
            SystemKeyword = "UserCreditTransaction.Insert",
            Name = "Kullanıcı Kredisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UserCreditTransaction.Update", display name "user credit updated".
        /// </summary>
        public static readonly ActivityLogType UserCreditTransactionUpdate = new ActivityLogType()
        {
            SystemKeyword = "UserCreditTransaction.Update",
            Name = "Kullanıcı Kredisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Return load plan for a vehicle ("Dönüş Yükü Planı").
        /// </summary>
        public static readonly ActivityLogType TransportVehicleReturnLoadPlanDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleReturnLoadPlan.Delete",
            Name = "Dönüş Yükü Planı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleReturnLoadPlan.Insert", display name "return load plan added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleReturnLoadPlanInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleReturnLoadPlan.Insert",
            Name = "Dönüş Yükü Planı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleReturnLoadPlan.Update", display name "return load plan
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleReturnLoadPlanUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleReturnLoadPlan.Update",
            Name = "Dönüş Yükü Planı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Tender watch list; the display name says only "watch list", without naming the tender.
        /// </summary>
        public static readonly ActivityLogType TransportRequestWatchListDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestWatchList.Delete",
            Name = "İzleme Listesi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestWatchList.Insert", display name "watch list added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestWatchListInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestWatchList.Insert",
            Name = "İzleme Listesi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestWatchList.Update", display name "watch list updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestWatchListUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestWatchList.Update",
            Name = "İzleme Listesi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The display name mixes the English word "Dashboard" into the Turkish text; it is stored
        /// as written.
        /// </summary>
        public static readonly ActivityLogType DashboardPanelDelete = new ActivityLogType()
        {
            SystemKeyword = "DashboardPanel.Delete",
            Name = "Dashboard Paneli Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "DashboardPanel.Insert", display name "dashboard panel added".
        /// </summary>
        public static readonly ActivityLogType DashboardPanelInsert = new ActivityLogType()
        {
            SystemKeyword = "DashboardPanel.Insert",
            Name = "Dashboard Paneli Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "DashboardPanel.Update", display name "dashboard panel updated".
        /// </summary>
        public static readonly ActivityLogType DashboardPanelUpdate = new ActivityLogType()
        {
            SystemKeyword = "DashboardPanel.Update",
            Name = "Dashboard Paneli Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Bank; "Bank" is a prefix of "BankAccount", so only "Bank." with the dot picks just these
        /// three.
        /// </summary>
        public static readonly ActivityLogType BankDelete = new ActivityLogType()
        {
            SystemKeyword = "Bank.Delete",
            Name = "Banka Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Bank.Insert", display name "bank added".
        /// </summary>
        public static readonly ActivityLogType BankInsert = new ActivityLogType()
        {
            SystemKeyword = "Bank.Insert",
            Name = "Banka Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Bank.Update", display name "bank updated".
        /// </summary>
        public static readonly ActivityLogType BankUpdate = new ActivityLogType()
        {
            SystemKeyword = "Bank.Update",
            Name = "Banka Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Bank account; display name "bank account deleted".
        /// </summary>
        public static readonly ActivityLogType BankAccountDelete = new ActivityLogType()
        {
            SystemKeyword = "BankAccount.Delete",
            Name = "Banka Hesabı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "BankAccount.Insert", display name "bank account added".
        /// </summary>
        public static readonly ActivityLogType BankAccountInsert = new ActivityLogType()
        {
            SystemKeyword = "BankAccount.Insert",
            Name = "Banka Hesabı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "BankAccount.Update", display name "bank account updated".
        /// </summary>
        public static readonly ActivityLogType BankAccountUpdate = new ActivityLogType()
        {
            SystemKeyword = "BankAccount.Update",
            Name = "Banka Hesabı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The keyword says "AccountingInvoice" while the display name means "payment information
        /// deleted", so the two texts describe the record differently.
        /// </summary>
        public static readonly ActivityLogType AccountingInvoiceDelete = new ActivityLogType()
        {
            SystemKeyword = "AccountingInvoice.Delete",
            Name = "Ödeme Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "AccountingInvoice.Insert", display name "payment information added".
        /// </summary>
        public static readonly ActivityLogType AccountingInvoiceInsert = new ActivityLogType()
        {
            SystemKeyword = "AccountingInvoice.Insert",
            Name = "Ödeme Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "AccountingInvoice.Update", display name "payment information updated".
        /// </summary>
        public static readonly ActivityLogType AccountingInvoiceUpdate = new ActivityLogType()
        {
            SystemKeyword = "AccountingInvoice.Update",
            Name = "Ödeme Bilgisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Company; a prefix match on "Company" also returns CompanyCategory,
        /// CompanyTransportationLicense and CompanyApi keywords, so "Company." is needed to get
        /// only these.
        /// </summary>
        public static readonly ActivityLogType CompanyDelete = new ActivityLogType()
        {
            SystemKeyword = "Company.Delete",
            Name = "Firma Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Company.Insert", display name "company added".
        /// </summary>
        public static readonly ActivityLogType CompanyInsert = new ActivityLogType()
        {
            SystemKeyword = "Company.Insert",
            Name = "Firma Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Company.Update", display name "company updated".
        /// </summary>
        public static readonly ActivityLogType CompanyUpdate = new ActivityLogType()
        {
            SystemKeyword = "Company.Update",
            Name = "Firma Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Ticket; the display name keeps the English word "Ticket".
        /// </summary>
        public static readonly ActivityLogType TicketDelete = new ActivityLogType()
        {
            SystemKeyword = "Ticket.Delete",
            Name = "Ticket Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Ticket.Insert", display name "ticket added".
        /// </summary>
        public static readonly ActivityLogType TicketInsert = new ActivityLogType()
        {
            SystemKeyword = "Ticket.Insert",
            Name = "Ticket Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Ticket.Update", display name "ticket updated".
        /// </summary>
        public static readonly ActivityLogType TicketUpdate = new ActivityLogType()
        {
            SystemKeyword = "Ticket.Update",
            Name = "Ticket Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Only a delete category exists here for templates, and its keyword
        /// "TransportOrder.Template.Delete" has three segments that start with "TransportOrder.",
        /// so grouping by that prefix, dot included, puts template deletions together with
        /// transport order entries.
        /// </summary>
        public static readonly ActivityLogType TransportOrderTemplateDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportOrder.Template.Delete",
            Name = "Taşıma Emri Şablonu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Tender file; display name "tender file deleted".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFileDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFile.Delete",
            Name = "İhale Dosyası Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestFile.Insert", display name "tender file added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFileInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFile.Insert",
            Name = "İhale Dosyası Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestFile.Update", display name "tender file updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFileUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFile.Update",
            Name = "İhale Dosyası Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Tender question; the prefix "TransportRequestFaqQuestion" and the answer prefix below
        /// both begin with "TransportRequestFaq".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFaqQuestionDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFaqQuestion.Delete",
            Name = "İhale Sorusu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestFaqQuestion.Insert", display name "tender question added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFaqQuestionInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFaqQuestion.Insert",
            Name = "İhale Sorusu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestFaqQuestion.Update", display name "tender question updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFaqQuestionUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFaqQuestion.Update",
            Name = "İhale Sorusu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Answer to a tender question; display name "tender question answer deleted".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFaqAnswerDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFaqAnswer.Delete",
            Name = "İhale Soru Cevabı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestFaqAnswer.Insert", display name "tender question answer added".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFaqAnswerInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFaqAnswer.Insert",
            Name = "İhale Soru Cevabı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportRequestFaqAnswer.Update", display name "tender question answer
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportRequestFaqAnswerUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportRequestFaqAnswer.Update",
            Name = "İhale Soru Cevabı Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// Starts a five-action group (Delete, Insert, Update, Cancel, Approve). The keyword names
        /// an allowed sale order item, while the display names speak only of an "order".
        /// </summary>
        public static readonly ActivityLogType AllowedSaleOrderItemDelete = new ActivityLogType()
        {
            SystemKeyword = "AllowedSaleOrderItem.Delete",
            Name = "Sipariş Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "AllowedSaleOrderItem.Insert", display name "order added".
        /// </summary>
        public static readonly ActivityLogType AllowedSaleOrderItemInsert = new ActivityLogType()
        {
            SystemKeyword = "AllowedSaleOrderItem.Insert",
            Name = "Sipariş Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "AllowedSaleOrderItem.Update", display name "order updated".
        /// </summary>
        public static readonly ActivityLogType AllowedSaleOrderItemUpdate = new ActivityLogType()
        {
            SystemKeyword = "AllowedSaleOrderItem.Update",
            Name = "Sipariş Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "AllowedSaleOrderItem.Cancel", display name "order cancelled"; a separate
        /// category from Delete.
        /// </summary>
        public static readonly ActivityLogType AllowedSaleOrderItemCancel = new ActivityLogType()
        {
            SystemKeyword = "AllowedSaleOrderItem.Cancel",
            Name = "Sipariş İptal Edildi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "AllowedSaleOrderItem.Approve", display name "order approved", the fifth action
        /// of this group.
        /// </summary>
        public static readonly ActivityLogType AllowedSaleOrderItemApprove = new ActivityLogType()
        {
            SystemKeyword = "AllowedSaleOrderItem.Approve",
            Name = "Sipariş Onaylandı",
            Enabled = true
        };
        /// <summary>
        /// Transport type; display name "transport type deleted".
        /// </summary>
        public static readonly ActivityLogType TransportTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportType.Delete",
            Name = "Taşıma Türü Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportType.Insert", display name "transport type added".
        /// </summary>
        public static readonly ActivityLogType TransportTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportType.Insert",
            Name = "Taşıma Türü Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportType.Update", display name "transport type updated".
        /// </summary>
        public static readonly ActivityLogType TransportTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportType.Update",
            Name = "Taşıma Türü Güncellendi",
            Enabled = true
        };


        /// <summary>
        /// The keyword names a destination type while the display name means "address type
        /// deleted"; this is a different category from TransportRequestDestinationType.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationType.Delete",
            Name = "Adres Türü Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationType.Insert", display name "address type added".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationType.Insert",
            Name = "Adres Türü Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationType.Update", display name "address type updated".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationType.Update",
            Name = "Adres Türü Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// Distance provider for addresses; its prefix starts with "TransportDestinationDistance",
        /// the same text as the distance entries below.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationDistanceProviderDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationDistanceProvider.Delete",
            Name = "Adres Mesafe Sağlayıcı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationDistanceProvider.Insert", display name "address distance
        /// provider added".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationDistanceProviderInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationDistanceProvider.Insert",
            Name = "Adres Mesafe Sağlayıcı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationDistanceProvider.Update", display name "address distance
        /// provider updated".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationDistanceProviderUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationDistanceProvider.Update",
            Name = "Adres Mesafe Sağlayıcı Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// Address distance; "TransportDestinationDistance." with the dot matches these three and
        /// not the provider entries.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationDistanceDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationDistance.Delete",
            Name = "Adres Mesafesi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationDistance.Insert", display name "address distance added".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationDistanceInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationDistance.Insert",
            Name = "Adres Mesafesi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationDistance.Update", display name "address distance updated".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationDistanceUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationDistance.Update",
            Name = "Adres Mesafesi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Region; display name "region deleted".
        /// </summary>
        public static readonly ActivityLogType RegionDelete = new ActivityLogType()
        {
            SystemKeyword = "Region.Delete",
            Name = "Bölge Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Region.Insert", display name "region added".
        /// </summary>
        public static readonly ActivityLogType RegionInsert = new ActivityLogType()
        {
            SystemKeyword = "Region.Insert",
            Name = "Bölge Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Region.Update", display name "region updated".
        /// </summary>
        public static readonly ActivityLogType RegionUpdate = new ActivityLogType()
        {
            SystemKeyword = "Region.Update",
            Name = "Bölge Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// Only insert and update entries exist here for current accounts, and both display names
        /// end with a full stop, which stays part of the stored text.
        /// </summary>
        public static readonly ActivityLogType CurrentAccountInsert = new ActivityLogType()
        {
            SystemKeyword = "CurrentAccount.Insert",
            Name = "Cari Hesap Eklendi.",
            Enabled = true
        };

        /// <summary>
        /// Keyword "CurrentAccount.Update", display name "current account updated.", trailing full
        /// stop included.
        /// </summary>
        public static readonly ActivityLogType CurrentAccountUpdate = new ActivityLogType()
        {
            SystemKeyword = "CurrentAccount.Update",
            Name = "Cari Hesap Güncellendi.",
            Enabled = true
        };

        /// <summary>
        /// Trailer type; "TrailerType." and "Trailer." differ once the dot is included, but a
        /// prefix match on "Trailer" alone returns both groups.
        /// </summary>
        public static readonly ActivityLogType TrailerTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TrailerType.Delete",
            Name = "Romörk Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TrailerType.Insert", display name "trailer type added".
        /// </summary>
        public static readonly ActivityLogType TrailerTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TrailerType.Insert",
            Name = "Romörk Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TrailerType.Update", display name "trailer type updated".
        /// </summary>
        public static readonly ActivityLogType TrailerTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TrailerType.Update",
            Name = "Romörk Tipi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Trailer; display name "trailer deleted".
        /// </summary>
        public static readonly ActivityLogType TrailerDelete = new ActivityLogType()
        {
            SystemKeyword = "Trailer.Delete",
            Name = "Romörk Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Trailer.Insert", display name "trailer added".
        /// </summary>
        public static readonly ActivityLogType TrailerInsert = new ActivityLogType()
        {
            SystemKeyword = "Trailer.Insert",
            Name = "Romörk Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Trailer.Update", display name "trailer updated".
        /// </summary>
        public static readonly ActivityLogType TrailerUpdate = new ActivityLogType()
        {
            SystemKeyword = "Trailer.Update",
            Name = "Romörk Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Bonus upper limit, with only insert and update entries; its display names are written in
        /// lower case after the first word, and the text is stored exactly so.
        /// </summary>
        public static readonly ActivityLogType BonusUpperBoundInsert = new ActivityLogType()
        {
            SystemKeyword = "BonusUpperBound.Insert",
            Name = "Prim üst limiti eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "BonusUpperBound.Update", display name "bonus upper limit updated".
        /// </summary>
        public static readonly ActivityLogType BonusUpperBoundUpdate = new ActivityLogType()
        {
            SystemKeyword = "BonusUpperBound.Update",
            Name = "Prim üst limiti güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Fuel consumption rate; this group is written in the order Insert, Delete, Update, which
        /// has no effect because each field is initialized on its own.
        /// </summary>
        public static readonly ActivityLogType FuelConsumptionRateInsert = new ActivityLogType()
        {
            SystemKeyword = "FuelConsumptionRate.Insert",
            Name = "Yakıt Tüketim Oranı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FuelConsumptionRate.Delete", display name "fuel consumption rate deleted".
        /// </summary>
        public static readonly ActivityLogType FuelConsumptionRateDelete = new ActivityLogType()
        {
            SystemKeyword = "FuelConsumptionRate.Delete",
            Name = "Yakıt Tüketim Oranı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FuelConsumptionRate.Update", display name "fuel consumption rate updated".
        /// </summary>
        public static readonly ActivityLogType FuelConsumptionRateUpdate = new ActivityLogType()
        {
            SystemKeyword = "FuelConsumptionRate.Update",
            Name = "Yakıt Tüketim Oranı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Bonus value; "BonusAmount" is a prefix of "BonusAmountExpireDate", so a search on
        /// "BonusAmount" without the dot returns both groups.
        /// </summary>
        public static readonly ActivityLogType BonusAmountInsert = new ActivityLogType()
        {
            SystemKeyword = "BonusAmount.Insert",
            Name = "Prim Değeri Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "BonusAmount.Update", display name "bonus value updated".
        /// </summary>
        public static readonly ActivityLogType BonusAmountUpdate = new ActivityLogType()
        {
            SystemKeyword = "BonusAmount.Update",
            Name = "Prim Değeri Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// Bonus value per stop ("Durak Prim Değeri"), with only insert and update entries.
        /// </summary>
        public static readonly ActivityLogType BonusStationInsert = new ActivityLogType()
        {
            SystemKeyword = "BonusStation.Insert",
            Name = "Durak Prim Değeri Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "BonusStation.Update", display name "stop bonus value updated".
        /// </summary>
        public static readonly ActivityLogType BonusStationUpdate = new ActivityLogType()
        {
            SystemKeyword = "BonusStation.Update",
            Name = "Durak Prim Değeri Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The keyword speaks of an expiry date while the display name means "validity date added".
        /// </summary>
        public static readonly ActivityLogType BonusAmountExpireDateInsert = new ActivityLogType()
        {
            SystemKeyword = "BonusAmountExpireDate.Insert",
            Name = "Geçerlilik Tarihi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "BonusAmountExpireDate.Update", display name "validity date updated".
        /// </summary>
        public static readonly ActivityLogType BonusAmountExpireDateUpdate = new ActivityLogType()
        {
            SystemKeyword = "BonusAmountExpireDate.Update",
            Name = "Geçerlilik Tarihi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Wage per vehicle type; the display names speak of a fuel type, and only this insert
        /// entry adds the word "new" (Yeni) to its text.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTypeWageInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTypeWage.Insert",
            Name = "Yeni Yakıt Tipi Maaş Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleTypeWage.Delete", display name "fuel type wage deleted".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTypeWageDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTypeWage.Delete",
            Name = "Yakıt Tipi Maaş Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleTypeWage.Update", display name "fuel type wage updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTypeWageUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTypeWage.Update",
            Name = "Yakıt Tipi Maaş Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Expense type; separate from the TransportVehicleExpense entries, which record individual
        /// vehicle expenses.
        /// </summary>
        public static readonly ActivityLogType ExpenseTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "ExpenseType.Delete",
            Name = "Masraf Türü Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "ExpenseType.Insert", display name "expense type added".
        /// </summary>
        public static readonly ActivityLogType ExpenseTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "ExpenseType.Insert",
            Name = "Masraf Türü Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "ExpenseType.Update", display name "expense type updated".
        /// </summary>
        public static readonly ActivityLogType ExpenseTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "ExpenseType.Update",
            Name = "Masraf Türü Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Freight charge ("Navlun Bedeli"); a separate category from the destination price
        /// entries, whose display names say transport fee.
        /// </summary>
        public static readonly ActivityLogType FreightPriceDelete = new ActivityLogType()
        {
            SystemKeyword = "FreightPrice.Delete",
            Name = "Navlun Bedeli Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FreightPrice.Insert", display name "freight charge added".
        /// </summary>
        public static readonly ActivityLogType FreightPriceInsert = new ActivityLogType()
        {
            SystemKeyword = "FreightPrice.Insert",
            Name = "Navlun Bedeli Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FreightPrice.Update", display name "freight charge updated".
        /// </summary>
        public static readonly ActivityLogType FreightPriceUpdate = new ActivityLogType()
        {
            SystemKeyword = "FreightPrice.Update",
            Name = "Navlun Bedeli Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Ownership type with the "Transport" prefix; its display names say "type", where the
        /// VehicleOwnershipStatus group says "status".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleOwnershipTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleOwnershipType.Delete",
            Name = "Araç Sahiplik Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleOwnershipType.Insert", display name "vehicle ownership type
        /// added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleOwnershipTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleOwnershipType.Insert",
            Name = "Araç Sahiplik Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleOwnershipType.Update", display name "vehicle ownership type
        /// updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleOwnershipTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleOwnershipType.Update",
            Name = "Araç Sahiplik Tipi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Toll type ("Geçiş Ücreti Tipi"); a separate category from TransportDestinationPaidRoad,
        /// whose display names speak of a paid road.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTollTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTollType.Delete",
            Name = "Geçiş Ücreti Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleTollType.Insert", display name "toll type added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTollTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTollType.Insert",
            Name = "Geçiş Ücreti Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleTollType.Update", display name "toll type updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleTollTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleTollType.Update",
            Name = "Geçiş Ücreti Tipi Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// The keyword begins with the upper-case run "UETDS", and the display name keeps that text
        /// as written, followed by "notification status".
        /// </summary>
        public static readonly ActivityLogType UETDSTransportNotificationStatusDelete = new ActivityLogType()
        {
            SystemKeyword = "UETDSTransportNotificationStatus.Delete",
            Name = "UETDS Bildirim Durumu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UETDSTransportNotificationStatus.Insert", display name "UETDS notification
        /// status added".
        /// </summary>
        public static readonly ActivityLogType UETDSTransportNotificationStatusInsert = new ActivityLogType()
        {
            SystemKeyword = "UETDSTransportNotificationStatus.Insert",
            Name = "UETDS Bildirim Durumu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UETDSTransportNotificationStatus.Update", display name "UETDS notification
        /// status updated".
        /// </summary>
        public static readonly ActivityLogType UETDSTransportNotificationStatusUpdate = new ActivityLogType()
        {
            SystemKeyword = "UETDSTransportNotificationStatus.Update",
            Name = "UETDS Bildirim Durumu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Fuel information supplied by a customer; separate from FuelUnitPrice, and "FuelPrice"
        /// here is not a prefix of "FuelUnitPrice", so the two groups do not collide in prefix
        /// searches.
        /// </summary>
        public static readonly ActivityLogType FuelPriceFromCustomerDelete = new ActivityLogType()
        {
            SystemKeyword = "FuelPriceFromCustomer.Delete",
            Name = "Müşteri Yakıt Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FuelPriceFromCustomer.Insert", display name "customer fuel information added".
        /// </summary>
        public static readonly ActivityLogType FuelPriceFromCustomerInsert = new ActivityLogType()
        {
            SystemKeyword = "FuelPriceFromCustomer.Insert",
            Name = "Müşteri Yakıt Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FuelPriceFromCustomer.Update", display name "customer fuel information
        /// updated".
        /// </summary>
        public static readonly ActivityLogType FuelPriceFromCustomerUpdate = new ActivityLogType()
        {
            SystemKeyword = "FuelPriceFromCustomer.Update",
            Name = "Müşteri Yakıt Bilgisi Güncellendi",
            Enabled = true
        };

        /// <summary>
        /// Only insert and update entries exist for this entity; the keyword is spelled
        /// "TransportOrderStandartExpense", and string matches must use that spelling. The display
        /// name refers to a customer's standard expense item.
        /// </summary>
        public static readonly ActivityLogType TransportOrderStandartExpenseInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderStandartExpense.Insert",
            Name = "Müşteri Standart Harcama Kalemi Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportOrderStandartExpense.Update", display name "customer standard expense
        /// item information updated".
        /// </summary>
        public static readonly ActivityLogType TransportOrderStandartExpenseUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportOrderStandartExpense.Update",
            Name = "Müşteri Standart Harcama Kalemi Bilgisi Güncellendi",
            Enabled = true
        };


        /// <summary>
        /// Customer rate card; the display name uses the word for tariff ("Tarife").
        /// </summary>
        public static readonly ActivityLogType CustomerRateCardDelete = new ActivityLogType()
        {
            SystemKeyword = "CustomerRateCard.Delete",
            Name = "Müşteri Tarife Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CustomerRateCard.Insert", display name "customer tariff information added".
        /// </summary>
        public static readonly ActivityLogType CustomerRateCardInsert = new ActivityLogType()
        {
            SystemKeyword = "CustomerRateCard.Insert",
            Name = "Müşteri Tarife Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CustomerRateCard.Update", display name "customer tariff information updated".
        /// </summary>
        public static readonly ActivityLogType CustomerRateCardUpdate = new ActivityLogType()
        {
            SystemKeyword = "CustomerRateCard.Update",
            Name = "Müşteri Tarife Bilgisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Vehicle reconciliation ("Mutabakat"); the TVClearanceBalance keywords below start with
        /// "TransportVehicleClearance", so only "TransportVehicleClearance." with the dot returns
        /// these three alone.
        /// </summary>
        public static readonly ActivityLogType TransportVehicleClearanceDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClearance.Delete",
            Name = "Araç Mutabakat Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleClearance.Insert", display name "vehicle reconciliation
        /// information added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleClearanceInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClearance.Insert",
            Name = "Araç Mutabakat Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleClearance.Update", display name "vehicle reconciliation
        /// information updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleClearanceUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClearance.Update",
            Name = "Araç Mutabakat Bilgisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Customer; "Customer" is the start of the rate-card, clearance and invoice prefixes too,
        /// so "Customer." with the dot is needed to get only these.
        /// </summary>
        public static readonly ActivityLogType CustomerDelete = new ActivityLogType()
        {
            SystemKeyword = "Customer.Delete",
            Name = "Müşteri Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Customer.Insert", display name "customer added".
        /// </summary>
        public static readonly ActivityLogType CustomerInsert = new ActivityLogType()
        {
            SystemKeyword = "Customer.Insert",
            Name = "Müşteri Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Customer.Update", display name "customer updated".
        /// </summary>
        public static readonly ActivityLogType CustomerUpdate = new ActivityLogType()
        {
            SystemKeyword = "Customer.Update",
            Name = "Müşteri Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Formula; "Formula" also begins the math-operator and parameter prefixes further down.
        /// </summary>
        public static readonly ActivityLogType FormulaDelete = new ActivityLogType()
        {
            SystemKeyword = "Formula.Delete",
            Name = "Formül Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Formula.Insert", display name "formula added".
        /// </summary>
        public static readonly ActivityLogType FormulaInsert = new ActivityLogType()
        {
            SystemKeyword = "Formula.Insert",
            Name = "Formül Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Formula.Update", display name "formula updated".
        /// </summary>
        public static readonly ActivityLogType FormulaUpdate = new ActivityLogType()
        {
            SystemKeyword = "Formula.Update",
            Name = "Formül Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The keyword speaks of a vehicle's daily out-of-service record, while the display name
        /// means "vehicle working information deleted".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleDailyOutOfServiceDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleDailyOutOfService.Delete",
            Name = "Araç Çalışma Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleDailyOutOfService.Insert", display name "vehicle working
        /// information added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleDailyOutOfServiceInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleDailyOutOfService.Insert",
            Name = "Araç Çalışma Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleDailyOutOfService.Update", display name "vehicle working
        /// information updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleDailyOutOfServiceUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleDailyOutOfService.Update",
            Name = "Araç Çalışma Bilgisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Vehicle status; a separate category from TransportStatus, although both display names
        /// use the word status ("Durumu").
        /// </summary>
        public static readonly ActivityLogType TransportVehicleStatusDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleStatus.Delete",
            Name = "Araç Durumu Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleStatus.Insert", display name "vehicle status added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleStatusInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleStatus.Insert",
            Name = "Araç Durumu Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleStatus.Update", display name "vehicle status updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleStatusUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleStatus.Update",
            Name = "Araç Durumu Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The field names begin with "TV", but the keywords spell out
        /// "TransportVehicleClearanceBalance", so searching the keywords for "TVClearance" finds
        /// nothing; the display name refers to the vehicle reconciliation balance.
        /// </summary>
        public static readonly ActivityLogType TVClearanceBalanceDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClearanceBalance.Delete",
            Name = "Araç Mutabakat Bakiye Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleClearanceBalance.Insert", display name "vehicle reconciliation
        /// balance information added".
        /// </summary>
        public static readonly ActivityLogType TVClearanceBalanceInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClearanceBalance.Insert",
            Name = "Araç Mutabakat Bakiye Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleClearanceBalance.Update", display name "vehicle reconciliation
        /// balance information updated".
        /// </summary>
        public static readonly ActivityLogType TVClearanceBalanceUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleClearanceBalance.Update",
            Name = "Araç Mutabakat Bakiye Bilgisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Company API information; display name "company API information deleted".
        /// </summary>
        public static readonly ActivityLogType CompanyApiDelete = new ActivityLogType()
        {
            SystemKeyword = "CompanyApi.Delete",
            Name = "Firma API Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CompanyApi.Insert", display name "company API information added".
        /// </summary>
        public static readonly ActivityLogType CompanyApiInsert = new ActivityLogType()
        {
            SystemKeyword = "CompanyApi.Insert",
            Name = "Firma API Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CompanyApi.Update", display name "company API information updated".
        /// </summary>
        public static readonly ActivityLogType CompanyApiUpdate = new ActivityLogType()
        {
            SystemKeyword = "CompanyApi.Update",
            Name = "Firma API Bilgisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Individual vehicle expense; display name "vehicle expense deleted".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleExpenseDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleExpense.Delete",
            Name = "Araç Masrafı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleExpense.Insert", display name "vehicle expense added".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleExpenseInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleExpense.Insert",
            Name = "Araç Masrafı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportVehicleExpense.Update", display name "vehicle expense updated".
        /// </summary>
        public static readonly ActivityLogType TransportVehicleExpenseUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportVehicleExpense.Update",
            Name = "Araç Masrafı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Mathematical operator used with formulas; the keyword prefix "FormulaMathOperator"
        /// starts with "Formula".
        /// </summary>
        public static readonly ActivityLogType FormulaMathOperatorDelete = new ActivityLogType()
        {
            SystemKeyword = "FormulaMathOperator.Delete",
            Name = "Matematiksel İşleç Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FormulaMathOperator.Insert", display name "mathematical operator added".
        /// </summary>
        public static readonly ActivityLogType FormulaMathOperatorInsert = new ActivityLogType()
        {
            SystemKeyword = "FormulaMathOperator.Insert",
            Name = "Matematiksel İşleç Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FormulaMathOperator.Update", display name "mathematical operator updated".
        /// </summary>
        public static readonly ActivityLogType FormulaMathOperatorUpdate = new ActivityLogType()
        {
            SystemKeyword = "FormulaMathOperator.Update",
            Name = "Matematiksel İşleç Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Formula parameter; display name "formula parameter deleted".
        /// </summary>
        public static readonly ActivityLogType FormulaParameterDelete = new ActivityLogType()
        {
            SystemKeyword = "FormulaParameter.Delete",
            Name = "Formül Parametresi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FormulaParameter.Insert", display name "formula parameter added".
        /// </summary>
        public static readonly ActivityLogType FormulaParameterInsert = new ActivityLogType()
        {
            SystemKeyword = "FormulaParameter.Insert",
            Name = "Formül Parametresi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FormulaParameter.Update", display name "formula parameter updated".
        /// </summary>
        public static readonly ActivityLogType FormulaParameterUpdate = new ActivityLogType()
        {
            SystemKeyword = "FormulaParameter.Update",
            Name = "Formül Parametresi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Bonus; this group has insert and delete entries but no update entry, and "Bonus" is the
        /// start of every other bonus-related prefix, so only "Bonus." with the dot picks these
        /// two.
        /// </summary>
        public static readonly ActivityLogType BonusInsert = new ActivityLogType()
        {
            SystemKeyword = "Bonus.Insert",
            Name = "Prim Eklendi",
            Enabled = true
        };

        /// <summary>
        /// Keyword "Bonus.Delete"; its display name writes "silindi" in lower case, unlike the
        /// "Prim Eklendi" text of the insert entry above.
        /// </summary>
        public static readonly ActivityLogType BonusDelete = new ActivityLogType()
        {
            SystemKeyword = "Bonus.Delete",
            Name = "Prim silindi",
            Enabled = true
        };

        /// <summary>
        /// Bonus detail, with only an insert entry; display name "bonus detail added".
        /// </summary>
        public static readonly ActivityLogType BonusDetailInsert = new ActivityLogType()
        {
            SystemKeyword = "BonusDetail.Insert",
            Name = "Prim Detayı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Customer earned-payment record ("Hakediş"); display name "customer earned-payment
        /// information deleted".
        /// </summary>
        public static readonly ActivityLogType CustomerClearanceDelete = new ActivityLogType()
        {
            SystemKeyword = "CustomerClearance.Delete",
            Name = "Müşteri Hakediş Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CustomerClearance.Insert", display name "customer earned-payment information
        /// added".
        /// </summary>
        public static readonly ActivityLogType CustomerClearanceInsert = new ActivityLogType()
        {
            SystemKeyword = "CustomerClearance.Insert",
            Name = "Müşteri Hakediş Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CustomerClearance.Update", display name "customer earned-payment information
        /// updated".
        /// </summary>
        public static readonly ActivityLogType CustomerClearanceUpdate = new ActivityLogType()
        {
            SystemKeyword = "CustomerClearance.Update",
            Name = "Müşteri Hakediş Bilgisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Customer invoice; the display names tie it to the earned-payment record ("Hakediş
        /// Fatura"), and the prefix "CustomerInvoice" also begins the item keywords below.
        /// </summary>
        public static readonly ActivityLogType CustomerInvoiceDelete = new ActivityLogType()
        {
            SystemKeyword = "CustomerInvoice.Delete",
            Name = "Müşteri Hakediş Fatura Bilgisi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CustomerInvoice.Insert", display name "customer earned-payment invoice
        /// information added".
        /// </summary>
        public static readonly ActivityLogType CustomerInvoiceInsert = new ActivityLogType()
        {
            SystemKeyword = "CustomerInvoice.Insert",
            Name = "Müşteri Hakediş Fatura Bilgisi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CustomerInvoice.Update", display name "customer earned-payment invoice
        /// information updated".
        /// </summary>
        public static readonly ActivityLogType CustomerInvoiceUpdate = new ActivityLogType()
        {
            SystemKeyword = "CustomerInvoice.Update",
            Name = "Müşteri Hakediş Fatura Bilgisi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Invoice line detail; the keyword prefix "CustomerInvoiceItem" extends "CustomerInvoice",
        /// and the display name adds "Detayı" (detail).
        /// </summary>
        public static readonly ActivityLogType CustomerInvoiceItemDelete = new ActivityLogType()
        {
            SystemKeyword = "CustomerInvoiceItem.Delete",
            Name = "Müşteri Hakediş Fatura Bilgisi Detayı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CustomerInvoiceItem.Insert", display name "customer invoice detail added".
        /// </summary>
        public static readonly ActivityLogType CustomerInvoiceItemInsert = new ActivityLogType()
        {
            SystemKeyword = "CustomerInvoiceItem.Insert",
            Name = "Müşteri Hakediş Fatura Bilgisi Detayı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "CustomerInvoiceItem.Update", display name "customer invoice detail updated".
        /// </summary>
        public static readonly ActivityLogType CustomerInvoiceItemUpdate = new ActivityLogType()
        {
            SystemKeyword = "CustomerInvoiceItem.Update",
            Name = "Müşteri Hakediş Fatura Bilgisi Detayı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Promotion; written in the order Insert, Update, Delete, and "Promotion" is a prefix of
        /// "PromotionType".
        /// </summary>
        public static readonly ActivityLogType PromotionInsert = new ActivityLogType()
        {
            SystemKeyword = "Promotion.Insert",
            Name = "Promosyon Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Promotion.Update", display name "promotion updated".
        /// </summary>
        public static readonly ActivityLogType PromotionUpdate = new ActivityLogType()
        {
            SystemKeyword = "Promotion.Update",
            Name = "Promosyon Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "Promotion.Delete", display name "promotion deleted".
        /// </summary>
        public static readonly ActivityLogType PromotionDelete = new ActivityLogType()
        {
            SystemKeyword = "Promotion.Delete",
            Name = "Promosyon Silindi",
            Enabled = true
        };
        /// <summary>
        /// Promotion type; display name "promotion type added".
        /// </summary>
        public static readonly ActivityLogType PromotionTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "PromotionType.Insert",
            Name = "Promosyon Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "PromotionType.Update", display name "promotion type updated".
        /// </summary>
        public static readonly ActivityLogType PromotionTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "PromotionType.Update",
            Name = "Promosyon Tipi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "PromotionType.Delete", display name "promotion type deleted".
        /// </summary>
        public static readonly ActivityLogType PromotionTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "PromotionType.Delete",
            Name = "Promosyon Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Paid road ("Ücretli Yol") attached to a destination; its prefix starts with
        /// "TransportDestination", so it also falls into a search on that text.
        /// </summary>
        public static readonly ActivityLogType TransportDestinationPaidRoadInsert = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationPaidRoad.Insert",
            Name = "Ücretli Yol Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationPaidRoad.Update", display name "paid road updated".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationPaidRoadUpdate = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationPaidRoad.Update",
            Name = "Ücretli Yol Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "TransportDestinationPaidRoad.Delete", display name "paid road deleted".
        /// </summary>
        public static readonly ActivityLogType TransportDestinationPaidRoadDelete = new ActivityLogType()
        {
            SystemKeyword = "TransportDestinationPaidRoad.Delete",
            Name = "Ücretli Yol Silindi",
            Enabled = true
        };
        /// <summary>
        /// Waybill type ("İrsaliye Tipi"); display name "waybill type added".
        /// </summary>
        public static readonly ActivityLogType WaybillTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "WaybillType.Insert",
            Name = "İrsaliye Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "WaybillType.Update", display name "waybill type updated".
        /// </summary>
        public static readonly ActivityLogType WaybillTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "WaybillType.Update",
            Name = "İrsaliye Tipi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "WaybillType.Delete", display name "waybill type deleted".
        /// </summary>
        public static readonly ActivityLogType WaybillTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "WaybillType.Delete",
            Name = "İrsaliye Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Fuel unit price ("Akaryakıt Birim Fiyatı"); separate from FuelPriceFromCustomer and
        /// FuelConsumptionRate, though all three prefixes start with "Fuel".
        /// </summary>
        public static readonly ActivityLogType FuelUnitPriceDelete = new ActivityLogType()
        {
            SystemKeyword = "FuelUnitPrice.Delete",
            Name = "Akaryakıt Birim Fiyatı Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FuelUnitPrice.Insert", display name "fuel unit price added".
        /// </summary>
        public static readonly ActivityLogType FuelUnitPriceInsert = new ActivityLogType()
        {
            SystemKeyword = "FuelUnitPrice.Insert",
            Name = "Akaryakıt Birim Fiyatı Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "FuelUnitPrice.Update", display name "fuel unit price updated".
        /// </summary>
        public static readonly ActivityLogType FuelUnitPriceUpdate = new ActivityLogType()
        {
            SystemKeyword = "FuelUnitPrice.Update",
            Name = "Akaryakıt Birim Fiyatı Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// UETDS load type; "UETDSLoadType" and "UETDSTransportNotificationStatus" share only the
        /// "UETDS" start, so a search on that text returns both groups.
        /// </summary>
        public static readonly ActivityLogType UETDSLoadTypeDelete = new ActivityLogType()
        {
            SystemKeyword = "UETDSLoadType.Delete",
            Name = "UETDS Yük Tipi Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UETDSLoadType.Insert", display name "UETDS load type added".
        /// </summary>
        public static readonly ActivityLogType UETDSLoadTypeInsert = new ActivityLogType()
        {
            SystemKeyword = "UETDSLoadType.Insert",
            Name = "UETDS Yük Tipi Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "UETDSLoadType.Update", display name "UETDS load type updated".
        /// </summary>
        public static readonly ActivityLogType UETDSLoadTypeUpdate = new ActivityLogType()
        {
            SystemKeyword = "UETDSLoadType.Update",
            Name = "UETDS Yük Tipi Güncellendi",
            Enabled = true
        };
        /// <summary>
        /// The keyword says "MaterialProductGroup" while the display name means "material load type
        /// deleted", a different wording from the MaterialGroup entries.
        /// </summary>
        public static readonly ActivityLogType MaterialProductGroupDelete = new ActivityLogType()
        {
            SystemKeyword = "MaterialProductGroup.Delete",
            Name = "Malzeme Yük Türü Silindi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "MaterialProductGroup.Insert", display name "material load type added".
        /// </summary>
        public static readonly ActivityLogType MaterialProductGroupInsert = new ActivityLogType()
        {
            SystemKeyword = "MaterialProductGroup.Insert",
            Name = "Malzeme Yük Türü Eklendi",
            Enabled = true
        };
        /// <summary>
        /// Keyword "MaterialProductGroup.Update", the last entry in the class; a new category added
        /// after it follows the same pattern of one static readonly field built by an object
        /// initializer.
        /// </summary>
        public static readonly ActivityLogType MaterialProductGroupUpdate = new ActivityLogType()
        {
            SystemKeyword = "MaterialProductGroup.Update",
            Name = "Malzeme Yük Türü Güncellendi",
            Enabled = true
        };
    }
}
