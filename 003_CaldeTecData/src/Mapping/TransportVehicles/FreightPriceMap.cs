/*
 * Configures Entity Framework storage for FreightPrice, a dated price tied to a currency, a
 * transport vehicle type and a transport destination. It also has audit columns for the creating
 * and last updating users. All five links are one-way, with no collection mapped on the other
 * entity. None of them cascades on delete, so deleting a currency, vehicle type, destination or
 * user never removes the prices that reference it.
 */
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    /// <summary>
    /// Navlun Fiyatı Map
    /// </summary>
    public class FreightPriceMap : AppEntityTypeConfiguration<FreightPrice>
    {

        #region Constructors

        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public FreightPriceMap() : base()
        {
            // Primary Key
            this.HasKey(x => x.Id);

            // Properties
            this.Property(x => x.EffectiveDate).IsRequired();
            // Stored as decimal(18,2): up to 16 digits before the point and 2 after, for example
            // 1250.75.
            this.Property(x => x.Price).IsRequired().HasPrecision(18, 2);
            this.Property(x => x.CreatedOn).IsRequired();
            // Optional means nullable, so a row that was never updated can leave UpdatedOn empty;
            // the matching LastUpdatedByUser link is optional as well.
            this.Property(x => x.UpdatedOn).IsOptional();
            this.Property(x => x.IsDeleted).IsRequired();

            #region Relationships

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

            // Currency - Currency
            this.HasRequired(x => x.Currency)
                .WithMany()
                .HasForeignKey(x => x.CurrencyId)
                .WillCascadeOnDelete(false);

            // TransportVehicleType - TransportVehicleType
            this.HasRequired(x => x.TransportVehicleType)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleTypeId)
                .WillCascadeOnDelete(false);

            // TransportDestination - TransportDestination
            this.HasRequired(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);

            #endregion
        }

        #endregion

    }
}
