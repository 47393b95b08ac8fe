/*
 * Manages vendors with a repository and a cache keyed by vendor id. Insert, update and both delete
 * modes end by clearing all keys under VENDOR_PATTERN_KEY. That also removes every by-id entry,
 * because those keys start with the same prefix. GetVendorById reads through the cache, while
 * GetVendors queries the table directly with optional substring filters and returns a page ordered
 * by VendorShortName.
 */
using System;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Vendors;
using System.Linq;

namespace CaldeTec.Services.Vendors
{
    public class VendorService : IVendorService
    {
        #region Constants

        private const string VENDOR_BY_ID_KEY = "TMS.Vendors.id-{0}";
        private const string VENDOR_PATTERN_KEY = "TMS.Vendors.";

        #endregion

        #region Fields

        private readonly IRepository<Vendor> _vendorRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public VendorService(IRepository<Vendor> vendorRepository,
            ICacheManager cacheManager)
        {
            _vendorRepository = vendorRepository;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        public void InsertVendor(Vendor vendor)
        {
            if (vendor == null)
                throw new ArgumentNullException("vendor");

            // CreatedOn is set here, replacing any value the caller put on the entity.
            vendor.CreatedOn = DateTime.Now;
            _vendorRepository.Insert(vendor);

            _cacheManager.RemoveByPattern(VENDOR_PATTERN_KEY);
        }

        public void UpdateVendor(Vendor vendor)
        {
            if (vendor == null)
                throw new ArgumentNullException("vendor");

            vendor.UpdatedOn = DateTime.Now;
            _vendorRepository.Update(vendor);

            _cacheManager.RemoveByPattern(VENDOR_PATTERN_KEY);
        }

        public void DeleteVendor(Vendor vendor, bool isHardDelete = false)
        {
            if (vendor == null)
                throw new ArgumentNullException("vendor");

           // Soft delete keeps the row and saves IsDeleted through UpdateVendor, which stamps
           // UpdatedOn and clears the cache. Hard delete removes the row and clears the cache
           // directly.
           if (!isHardDelete)
            {
                vendor.IsDeleted = true;
                UpdateVendor(vendor);
            }
            else
            {

                _vendorRepository.Delete(vendor);
                _cacheManager.RemoveByPattern(VENDOR_PATTERN_KEY);
            }
        }

        public Vendor GetVendorById(int vendorId)
        {
            // Ids of zero or below give null without a cache or repository call.
            if (vendorId <= 0)
                return null;

            string key = string.Format(VENDOR_BY_ID_KEY, vendorId);

            return _cacheManager.Get(key, () =>
            {
                return _vendorRepository.GetById(vendorId);
            });
        }

        public IPagedList<Vendor> GetVendors(string vendorName = null, string taxNumber = null, string phone = null, string email = null,
            bool showDeleted = false, int pageIndex=0, int pageSize= Int32.MaxValue)
        {
            var query = _vendorRepository.Table;
        
            if (!showDeleted)
                query = query.Where(x => x.IsDeleted == false);

            // The name matches either the short or the legal name, and each filter adds an AND
            // condition. So vendorName "Trans" with email "mail" keeps only vendors whose short or
            // legal name contains "Trans" and whose Email contains "mail".
            if (!string.IsNullOrWhiteSpace(vendorName))
                query = query.Where(x => x.VendorShortName.Contains(vendorName) || x.VendorLegalName.Contains(vendorName)).Distinct();

            if (!string.IsNullOrWhiteSpace(taxNumber))
                query = query.Where(x => x.TaxNumber.Contains(taxNumber));

            if (!string.IsNullOrWhiteSpace(phone))
                query = query.Where(x => x.Phone.Contains(phone));

            if (!string.IsNullOrWhiteSpace(email))
                query = query.Where(x => x.Email.Contains(email));


            // Ordering is applied before the query is handed to PagedList for the requested page.
            return new PagedList<Vendor>(query.OrderBy(x=>x.VendorShortName),pageIndex,pageSize);
        }


        #endregion
    }
}
