/*
 * Configures Entity Framework storage for Trailer: a required plate number, optional codes, a
 * two-decimal vehicle value and ten one-way links. Only the owner company link cascades on delete,
 * so deleting a company also deletes its trailers; deleting any other referenced row does not
 * reach trailers. Owner company, destination, ownership, creator and license owner are required
 * and need their ids set before saving. The other links map to nullable keys. The brand model link
 * uses the key VehicleModelId, and the license owner uses TrailerLicenseOwnershipId.
 */
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    /// <summary>
    /// Dorse Map
    /// </summary>
    public class TrailerMap : AppEntityTypeConfiguration<Trailer>
    {

        #region Constructors

        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public TrailerMap() : base()
        {
            // Primary Key
            this.HasKey(x => x.Id);

            // Properties
            this.Property(x => x.PlateNumber).IsRequired().HasMaxLength(50);
            // Unlike PlateNumber, TrailerCode and FrameNumber may be null, but all three are
            // capped at 50 characters.
            this.Property(x => x.TrailerCode).HasMaxLength(50);
            this.Property(x => x.FrameNumber).HasMaxLength(50);
            // Stored as decimal(18,2), for example 98500.00. The value's currency comes from the
            // optional VehicleValueCurrencyId link, which may be null even when a value is set.
            this.Property(x => x.VehicleValue).HasPrecision(18, 2);

            #region Relationships

            // OwnerCompany - Company
            this.HasRequired(x => x.OwnerCompany)
                .WithMany()
                .HasForeignKey(x => x.OwnerCompanyId)
                .WillCascadeOnDelete(true);

            // Brand - VehicleBrand (optional)
            this.HasOptional(x => x.Brand)
                .WithMany()
                .HasForeignKey(x => x.BrandId)
                .WillCascadeOnDelete(false);

            // VehicleBrandModel - VehicleBrandModel (optional)
            this.HasOptional(x => x.VehicleBrandModel)
                .WithMany()
                .HasForeignKey(x => x.VehicleModelId)
                .WillCascadeOnDelete(false);

            // TrailerType - TrailerType (optional)
            this.HasOptional(x => x.TrailerType)
                .WithMany()
                .HasForeignKey(x => x.TrailerTypeId)
                .WillCascadeOnDelete(false);

            // TransportDestination - TransportDestination
            this.HasRequired(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);

            // VehicleOwnership - VehicleOwnership
            this.HasRequired(x => x.VehicleOwnership)
                .WithMany()
                .HasForeignKey(x => x.VehicleOwnershipId)
                .WillCascadeOnDelete(false);

            // VehicleValueCurrency - Currency (optional)
            this.HasOptional(x => x.VehicleValueCurrency)
                .WithMany()
                .HasForeignKey(x => x.VehicleValueCurrencyId)
                .WillCascadeOnDelete(false);

            // CreatedByUser - User
            this.HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            // LastUpdatedByUser - User (nullable)
            this.HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);

            // TrailerLicenseOwner - TransportVehicleLicenseOwner
            this.HasRequired(x => x.TrailerLicenseOwner)
                .WithMany()
                .HasForeignKey(x => x.TrailerLicenseOwnershipId)
                .WillCascadeOnDelete(false);

            #endregion
        }

        #endregion

    }
}
