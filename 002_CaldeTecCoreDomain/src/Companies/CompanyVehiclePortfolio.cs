/*
 * Adds a transport vehicle to a company's portfolio, recording the date and the user who added it.
 * All three ids are required, non-nullable ints.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyVehiclePortfolio : BaseEntity
    {
        public int CompanyId { get; set; }
        public int TransportVehicleId { get; set; }
        public DateTime PortfolioAddDate { get; set; }

        public int AddedByUserId { get; set; }


        public virtual Company Company { get; set; }
        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual User AddedByUser { get; set; }
    }
}
