/*
 * Contract for Driver records: single-entity writes, lookup either by driver id or by the linked
 * user id, and a paged search over many optional filters.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Services.Users
{
    public interface IDriverService
    {
        void InsertDriver(Driver driver);
        void UpdateDriver(Driver driver);
        void DeleteDriver(Driver driver, bool deleteUser = true);
        Driver GetDriverById(int driverId);
        Driver GetDriverByUserId(int userId);

        /// <summary>
        /// Each filter is nullable and defaults to null. Date filters come as From/To pairs, such
        /// as birthDateFrom and birthDateTo, so either end of a range can be left open.
        /// </summary>
        IPagedList<Driver> GetDrivers(
           int? genderId = null, DateTime? birthDateFrom = null, DateTime? birthDateTo = null, string registryNumber = null, string licenseNumber = null, string licenseType = null, string srcType = null, DateTime? srcDateFrom = null, DateTime? srcDateTo = null,
           DateTime? psychotechniqueDateFrom = null, DateTime? psychotechniqueDateTo = null, DateTime? psychotechniqueEndDateFrom = null, DateTime? psychotechniqueEndDateTo = null,
           int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
