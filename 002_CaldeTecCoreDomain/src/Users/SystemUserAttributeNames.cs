/*
 * Central set of string keys for user attributes, covering password recovery and activation
 * tokens, the last visited page, and admin store scope. It also covers date-range and search keys
 * for company order, transport order list and cost analysis views, plus currency, language and
 * theme choices. Each getter returns a constant literal spelled the same as its property.
 */
namespace CaldeTec.Core.Domain.Users
{
    public static class SystemUserAttributeNames
    {
        /// <summary>
        /// Block-bodied and expression-bodied getters behave the same: both return a string literal
        /// on every call, and C# interns literals, so callers always receive the same instance.
        /// </summary>
        public static string RememberLastTransportRequestBiddingInfo { get { return "RememberLastTransportRequestBiddingInfo"; } }
        public static string PasswordRecoveryToken => "PasswordRecoveryToken";
        public static string PasswordRecoveryTokenDateGenerated => "PasswordRecoveryTokenDateGenerated";
        public static string AccountActivationToken => "AccountActivationToken";
        public static string LastVisitedPage => "LastVisitedPage";
        public static string AdminAreaStoreScopeConfiguration => "AdminAreaStoreScopeConfiguration";


        /// <summary>
        /// From and To are separate keys, so the two ends of a range are stored and read
        /// independently.
        /// </summary>
        public static string CompanySaleOrderDateFrom { get { return "CompanySaleOrderDateFrom"; } }
        public static string CompanySaleOrderDateTo { get { return "CompanySaleOrderDateTo"; } }
        public static string CompanyOpenOrderDateFrom { get { return "CompanyOpenOrderDateFrom"; } }
        public static string CompanyOpenOrderDateTo { get { return "CompanyOpenOrderDateTo"; } }
        public static string CompanyLoadingDestinationId { get { return "CompanyLoadingDestinationId"; } }


        public static string TransportOrderListTabStatusId { get { return "TransportOrderListTabStatusId"; } }

        public static string CostAnalysisOrderDateFrom { get { return "CostAnalysisOrderDateFrom"; } }
        public static string CostAnalysisOrderDateTo { get { return "CostAnalysisOrderDateTo"; } }
        public static string CostAnalysisSearchLogisticCompanyId { get { return "CostAnalysisSearchLogisticCompanyId"; } }

        public static string CostAnalysisTransportStatusId { get { return "CostAnalysisTransportStatusId"; } }
        public static string CostAnalysisSearchTransportDestinationId { get { return "CostAnalysisSearchTransportDestinationId"; } }
        public static string CostAnalysisSearchLoadingDestinationId { get { return "CostAnalysisSearchLoadingDestinationId"; } }
        public static string CostAnalysisSearchUnloadingDestinationId { get { return "CostAnalysisSearchUnloadingDestinationId"; } }
        /// <summary>
        /// Despite the Is prefix this key is a string like the others; any boolean meaning depends
        /// on how the stored value is read.
        /// </summary>
        public static string CostAnalysisIsSearchBasedLoadingUnloadingDestination { get { return "CostAnalysisIsSearchBasedLoadingUnloadingDestination"; } }


        public static string CurrencyId => "CurrencyId";
        public static string LanguageId => "LanguageId";
        public static string WorkingThemeName => "WorkingThemeName";
    }
}
