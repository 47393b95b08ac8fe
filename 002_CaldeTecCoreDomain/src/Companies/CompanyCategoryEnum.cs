namespace CaldeTec.Core.Domain.Companies
{
    /// <summary>
    /// Ids of the CompanyCategory rows that the code names
    /// </summary>
    public enum CompanyCategoryEnum
    {
        /// <summary>
        /// Shipper (yük veren)
        /// </summary>
        [EnumFriendlyName("Yük Veren")]
        Shipper = 1,

        /// <summary>
        /// Logistics carrier
        /// </summary>
        [EnumFriendlyName("Taşıyıcı")]
        Carrier = 2,

        /// <summary>
        /// Vendors
        /// </summary>
        [EnumFriendlyName("Tedarikçi")]
        Vendors = 3,

        /// <summary>
        /// Postal transport company
        /// </summary>
        [EnumFriendlyName("Posta Taşıma Şirketi")]
        TurkishPostTransportCompany = 4
    }
}
