/*
 * Configures how a promotion is stored: a required promotion type, optional narrowing by region,
 * destination, vehicle type, vehicle category, product group and single vehicle, a two-decimal
 * amount, and links to the creating and last updating users.
 */
using CaldeTec.Core.Domain.Promotions;

namespace CaldeTec.Data.Mapping.Promotions
{
    public partial class PromotionMap : AppEntityTypeConfiguration<Promotion>
    {
        #region Ctor

        public PromotionMap()
        {
            //Primary key
            HasKey(x => x.Id);

            // Unlike the other links here, this one and the region and destination links below
            // don't call WillCascadeOnDelete, so Entity Framework's default cascade rules apply to
            // them.
            HasRequired(x => x.PromotionType)
                .WithMany()
                .HasForeignKey(x => x.PromotionTypeId);

            HasOptional(x => x.Region)
              .WithMany()
              .HasForeignKey(x => x.RegionId);

            HasOptional(x => x.TransportDestination)
            .WithMany()
            .HasForeignKey(x => x.TransportDestinationId);

            HasOptional(x => x.TransportVehicleType)
            .WithMany()
            .HasForeignKey(x => x.TransportVehicleTypeId)
           .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportVehicleCategory)
            .WithMany()
            .HasForeignKey(x => x.TransportVehicleCategoryId)
          .WillCascadeOnDelete(false);

            HasOptional(x => x.MaterialProductGroup)
            .WithMany()
            .HasForeignKey(x => x.MaterialProductGroupId)
          .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportVehicle)
            .WithMany()
            .HasForeignKey(x => x.TransportVehicleId)
            .WillCascadeOnDelete(false);

            //Properties
            Property(x => x.PromotionAmount).IsRequired().HasPrecision(18, 2);

            HasRequired(x => x.CreadtedByUser)
               .WithMany()
               .HasForeignKey(x => x.CreadtedByUserId)
               .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
               .WithMany()
               .HasForeignKey(x => x.LastUpdatedByUserId)
               .WillCascadeOnDelete(false);
        }

        #endregion
    }
}
