/*
 * Fixed system names for built-in roles: system administrator, client, driver, guest, support and
 * operational. It adds administrator and employee pairs for brokers, logistics carriers, shippers
 * and owners, a company administrator, region, main region and warehouse managers, and accounting
 * and data manager.
 */
namespace CaldeTec.Core.Domain.Users
{
    public static class SystemUserRoleNames
    {
        /// <summary>
        /// Each getter returns a literal equal to its property name; changing a literal changes the
        /// text every caller compares against.
        /// </summary>
        public static string SystemAdministrator { get { return "SystemAdministrator"; } }
        public static string SystemClient { get { return "SystemClient"; } }
        /// <summary>
        /// Shares its name with the Driver entity in this namespace; inside this class the simple
        /// name Driver resolves to this property.
        /// </summary>
        public static string Driver { get { return "Driver"; } }
        public static string Guest { get { return "Guest"; } }
        public static string BrokerAdministrator { get { return "BrokerAdministrator"; } }
        public static string BrokerEmployee { get { return "BrokerEmployee"; } }
        public static string LogisticsCarrierAdministrator { get { return "LogisticsCarrierAdministrator"; } }
        public static string LogisticsCarrierEmployee { get { return "LogisticsCarrierEmployee"; } }
        public static string ShipperAdministrator { get { return "ShipperAdministrator"; } }
        public static string ShipperEmployee { get { return "ShipperEmployee"; } }
        public static string Support { get { return "Support"; } }
        public static string Operational { get { return "Operational"; } }
        public static string OwnerAdministrator { get { return "OwnerAdministrator"; } }
        public static string OwnerEmployee { get { return "OwnerEmployee"; } }
        public static string RegionManager { get { return "RegionManager"; } }
        public static string MainRegionManager { get { return "MainRegionManager"; } }
        public static string WarehouseManager { get { return "WarehouseManager"; } }
        public static string Accounting { get { return "Accounting"; } }
        public static string DataManager { get { return "DataManager"; } }
        public static string CompanyAdministrator { get { return "CompanyAdministrator"; } }
    }
}
