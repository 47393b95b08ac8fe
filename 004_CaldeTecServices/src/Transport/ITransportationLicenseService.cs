/*
 * Declares create, update, delete and lookup operations for transportation licenses. Lookups go by
 * a single id, by an id array, or by name and code filters.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Transport;
using System.Collections.Generic;

namespace CaldeTec.Services.Transport
{
    /// <summary>
    /// TransportationLicense service
    /// </summary>
    public interface ITransportationLicenseService
    {
        void InsertTransportationLicense(TransportationLicense transportationLicense);

        void UpdateTransportationLicense(TransportationLicense transportationLicense);

        void DeleteTransportationLicense(TransportationLicense transportationLicense);

        TransportationLicense GetTransportationLicenseById(int transportationLicenseId);

        IList<TransportationLicense> GetTransportationLicensesByIds(int[] transportationLicenseIds);

        /// <summary>
        /// Both text filters default to null and showActive defaults to true. The paging defaults
        /// are page 0 with pageSize int.MaxValue.
        /// </summary>
        IPagedList<TransportationLicense> GetAllTransportationLicense(string licenseName = null, string licenseCode = null, bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
