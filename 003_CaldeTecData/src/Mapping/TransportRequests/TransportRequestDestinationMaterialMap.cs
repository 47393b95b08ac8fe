/*
 * Maps the material lines attached to a transport request destination: text lengths, decimal
 * precision for dimensions, weights and prices, and the foreign keys. Each line belongs to one
 * destination through its TransportRequestDestinationMaterials collection. Material, product
 * group, adding user and transport type are required links. Customer, customer destination,
 * loading type and sub-loading type are nullable. Every link except the parent one turns cascade
 * delete off.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestDestinationMaterialMap : AppEntityTypeConfiguration<TransportRequestDestinationMaterial>
{
    public TransportRequestDestinationMaterialMap()
    {
        HasKey(x => x.Id);

        Property(x => x.DeliveryNumber).HasMaxLength(20);
        // No facet is set, so this column follows EF's default mapping for its type.
        Property(x => x.SalesOrderNumber);
        // Height, width, length, volume, weight and price fields all use precision 18 and scale 2,
        // so each stores two decimal places.
        Property(x => x.Height).HasPrecision(18, 2);
        Property(x => x.Width).HasPrecision(18, 2);
        Property(x => x.Length).HasPrecision(18, 2);
        Property(x => x.Volume).HasPrecision(18, 2);
        Property(x => x.OrderWeight).HasPrecision(18, 2);
        Property(x => x.Description).HasMaxLength(1000);
        Property(x => x.StandardPalletWeightKg).HasPrecision(18, 2);
        Property(x => x.StandardPrice).HasPrecision(18, 2);

        Property(x => x.UnNumber).HasMaxLength(10);


        HasRequired(x => x.TransportRequestDestination).WithMany(y => y.TransportRequestDestinationMaterials)
            .HasForeignKey(x => x.TransportRequestDestinationId);

        HasRequired(x => x.Material).WithMany().HasForeignKey(x => x.MaterialId).WillCascadeOnDelete(false);

        HasRequired(x => x.MaterialProductGroup).WithMany().HasForeignKey(x => x.MaterialProductGroupId)
            .WillCascadeOnDelete(false);
        // Optional links become nullable foreign keys, so a material line can have no customer and
        // no customer destination.
        HasOptional(x => x.Customer).WithMany().HasForeignKey(x => x.CustomerId).WillCascadeOnDelete(false);
        HasOptional(x => x.CustomerTransportDestination).WithMany().HasForeignKey(x => x.CustomerTransportDestinationId)
            .WillCascadeOnDelete(false);

        HasRequired(x => x.AddedByUser).WithMany().HasForeignKey(x => x.AddedByUserId).WillCascadeOnDelete(false);

        HasOptional(x => x.LoadingType).WithMany().HasForeignKey(x => x.LoadingTypeId).WillCascadeOnDelete(false);
        HasOptional(x => x.SubLoadingType).WithMany().HasForeignKey(x => x.SubLoadingTypeId).WillCascadeOnDelete(false);
        HasRequired(x => x.TransportType).WithMany().HasForeignKey(x => x.TransportTypeId).WillCascadeOnDelete(false);
    }
}
