/*
 * Links a company to a carrier company in its portfolio, recording when the carrier was added and
 * by which user. Both Company and CarrierCompany reference the Company type.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyCarrierVendor : BaseEntity
    {
        public int CompanyId { get; set; }
        public int CarrierCompanyId { get; set; }
        public DateTime PortfolioAddDate { get; set; }

        public int AddedByUserId { get; set; }


        public virtual Company Company { get; set; }
        public virtual Company CarrierCompany { get; set; }
        public virtual User AddedByUser { get; set; }
    }
}
