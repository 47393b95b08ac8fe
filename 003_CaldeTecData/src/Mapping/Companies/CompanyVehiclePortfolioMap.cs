/*
 * Maps a company's portfolio entry for a transport vehicle, with the user who added it. All three
 * keys are required and none cascade, so the company, vehicle or user cannot be deleted while an
 * entry references it.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyVehiclePortfolio entity configuration
    /// </summary>
    public class CompanyVehiclePortfolioMap : AppEntityTypeConfiguration<CompanyVehiclePortfolio>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyVehiclePortfolioMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Relationships
            HasRequired(x => x.Company)
                .WithMany()
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);

            // WithMany() with no argument gives the vehicle, like the company and user, no
            // collection of these entries.
            HasRequired(x => x.TransportVehicle)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.AddedByUser)
                .WithMany()
                .HasForeignKey(x => x.AddedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
