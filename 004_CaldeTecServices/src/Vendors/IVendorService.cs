/*
 * Contract for Vendor records: insert, update and delete with optional hard delete, lookup by id,
 * and a paged search by name, tax number, phone or email with a showDeleted flag.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Vendors;

namespace CaldeTec.Services.Vendors
{
    public interface IVendorService
    {
        void InsertVendor(Vendor vendor);

        void UpdateVendor(Vendor vendor);

        void DeleteVendor(Vendor vendor, bool isHardDelete = false);

        Vendor GetVendorById(int vendorId);

        IPagedList<Vendor> GetVendors(
            string vendorName = null, string taxNumber = null, string phone = null, string email = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
