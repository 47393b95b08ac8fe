/*
 * Despite the file name, this file holds mappings for several vehicle lookup tables: ownership,
 * climate, lift, insurance company, till and toll types, vehicle categories and vehicle classes.
 * Each sets an Id key and a required, length-capped name column. Ownership types, toll types and
 * categories also record a required creating user and an optional last updater, with cascade off
 * so a user who is still referenced cannot be deleted. Categories are the only table here that
 * points at another lookup, and each belongs to a required vehicle class.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleOwnershipTypeMap : AppEntityTypeConfiguration<TransportVehicleOwnershipType>
    {
        public TransportVehicleOwnershipTypeMap()
        {
            HasKey(x => x.Id);

            // IsRequired makes the column non-nullable and HasMaxLength(100) sizes it. Most lookup
            // names below use 250, while toll type names also use 100.
            Property(x => x.OwnershipTypeName)
                .IsRequired()
                .HasMaxLength(100);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }

    /// <summary>
    /// Climate, lift, insurance company and till types have no user links, only a key and a
    /// required name of up to 250 characters.
    /// </summary>
    public class TransportVehicleClimateTypeMap : AppEntityTypeConfiguration<TransportVehicleClimateType>
    {
        public TransportVehicleClimateTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.ClimateType)
                .IsRequired()
                .HasMaxLength(250);
        }
    }

    public class TransportVehicleLiftTypeMap : AppEntityTypeConfiguration<TransportVehicleLiftType>
    {
        public TransportVehicleLiftTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.LiftType)
                .IsRequired()
                .HasMaxLength(250);
        }
    }

    public class TransportVehicleInsuranceCompanyMap : AppEntityTypeConfiguration<TransportVehicleInsuranceCompany>
    {
        public TransportVehicleInsuranceCompanyMap()
        {
            HasKey(x => x.Id);

            Property(x => x.InsuranceCompanyName)
                .IsRequired()
                .HasMaxLength(250);
        }
    }

    public class TransportVehicleTillTypeMap : AppEntityTypeConfiguration<TransportVehicleTillType>
    {
        public TransportVehicleTillTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.TillType)
                .IsRequired()
                .HasMaxLength(250);
        }
    }

    public class TransportVehicleTollTypeMap : AppEntityTypeConfiguration<TransportVehicleTollType>
    {
        public TransportVehicleTollTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.TollTypeName)
                .IsRequired()
                .HasMaxLength(100);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }

    public class TransportVehicleCategoryMap : AppEntityTypeConfiguration<TransportVehicleCategory>
    {
        public TransportVehicleCategoryMap()
        {
            HasKey(x => x.Id);

            Property(x => x.CategoryCode).IsRequired().HasMaxLength(10);

            Property(x => x.CategoryDescription).IsRequired().HasMaxLength(100);

            // Every category must name a class. With cascade off, a class cannot be deleted while
            // any category still references it.
            HasRequired(x => x.TransportVehicleClass)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleClassId)
                .WillCascadeOnDelete(false);

            // Here the creator link is named AddedByUser rather than CreatedByUser, but it is
            // mapped the same way.
            HasRequired(x => x.AddedByUser)
                .WithMany()
                .HasForeignKey(x => x.AddedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }

    public class TransportVehicleClassMap : AppEntityTypeConfiguration<TransportVehicleClass>
    {
        public TransportVehicleClassMap()
        {
            HasKey(x => x.Id);

            Property(x => x.VehicleClassName).IsRequired().HasMaxLength(100);

            // LegalClassCode is marked required but, unlike VehicleClassName, is given no length
            // cap.
            Property(x => x.LegalClassCode).IsRequired();
        }
    }
}
