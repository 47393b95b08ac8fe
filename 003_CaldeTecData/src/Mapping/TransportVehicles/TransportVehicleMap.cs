/*
 * Configures how EF6 stores a transport vehicle: length limits for its text fields and foreign
 * keys to lookup, user, company, insurer and licence-owner entities. Required relationships become
 * non-nullable key columns and optional ones become nullable columns, and none declares a back
 * collection on the other side. Company is the one relationship left with EF's default delete
 * behaviour. Every other relationship has cascade delete switched off, so a referenced row can't
 * be removed while a vehicle still points at it.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleMap : AppEntityTypeConfiguration<TransportVehicle>
    {
        public TransportVehicleMap()
        {
            HasKey(x => x.Id);

            // The plate number is the only text column marked required. The other strings only get
            // a maximum length, so they stay nullable, and a value longer than its limit fails EF
            // validation on save.
            Property(x => x.VehiclePlateNumber).IsRequired().HasMaxLength(50);
            Property(x => x.VehicleModelName).HasMaxLength(250);
            Property(x => x.EngineNumber).HasMaxLength(100);
            Property(x => x.ChassisNumber).HasMaxLength(100);
            Property(x => x.TollDeviceNumber).HasMaxLength(100);
            Property(x => x.TyreSize1).HasMaxLength(100);
            Property(x => x.TyreSize2).HasMaxLength(100);
            // LeaveReason allows the longest text in this mapping, up to 1000 characters.
            Property(x => x.LeaveReason).HasMaxLength(1000);
            // These three text columns are separate from the optional till, climate and lift type
            // references configured below. This mapping keeps both kinds of column.
            Property(x => x.TransportVehicleTillTypeModel).HasMaxLength(50);
            Property(x => x.TransportVehicleClimateTypeModel).HasMaxLength(50);
            Property(x => x.TransportVehicleLiftTypeModel).HasMaxLength(50);

            //------------------------

            HasRequired(x => x.Company).WithMany().HasForeignKey(x => x.CompanyId);
            // The driver user is required, so every vehicle row must name a driver.
            HasRequired(x => x.DriverUser).WithMany().HasForeignKey(x => x.DriverUserId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportVehicleType).WithMany().HasForeignKey(x => x.TransportVehicleTypeId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportVehicleBoxType).WithMany().HasForeignKey(x => x.TransportVehicleBoxTypeId).WillCascadeOnDelete(false);
            HasRequired(x => x.AddedByUser).WithMany().HasForeignKey(x => x.AddedByUserId).WillCascadeOnDelete(false);
            HasRequired(x => x.VehicleOwnership).WithMany().HasForeignKey(x => x.VehicleOwnershipId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportVehicleStatus).WithMany().HasForeignKey(x => x.TransportVehicleStatusId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportVehicleCategory).WithMany().HasForeignKey(x => x.TransportVehicleCategoryId).WillCascadeOnDelete(false);
            // The licence owner is optional, so its key is nullable, while the neighbouring type,
            // status and ownership keys are not.
            HasOptional(x => x.TransportVehicleLicenseOwner).WithMany().HasForeignKey(x => x.TransportVehicleLicenseOwnerId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportVehicleFuelType).WithMany().HasForeignKey(x => x.TransportVehicleFuelTypeId).WillCascadeOnDelete(false);
            HasRequired(x => x.ChassisOwnershipType).WithMany().HasForeignKey(x => x.ChassisOwnershipTypeId).WillCascadeOnDelete(false);
            HasRequired(x => x.AirConOwnershipType).WithMany().HasForeignKey(x => x.AirConOwnershipTypeId).WillCascadeOnDelete(false);
            HasRequired(x => x.LiftOwnershipType).WithMany().HasForeignKey(x => x.LiftOwnershipTypeId).WillCascadeOnDelete(false);
            // The key property is TollTypeId rather than a name built from the navigation, so this
            // explicit HasForeignKey is what links the two.
            HasRequired(x => x.TransportVehicleTollType).WithMany().HasForeignKey(x => x.TollTypeId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportVehicleClass).WithMany().HasForeignKey(x => x.TransportVehicleClassId).WillCascadeOnDelete(false);
            // Brand and model are separate optional keys. Nothing in this mapping ties the chosen
            // model to the chosen brand.
            HasOptional(x => x.VehicleBrand).WithMany().HasForeignKey(x => x.VehicleBrandId).WillCascadeOnDelete(false);
            HasOptional(x => x.VehicleBrandModel).WithMany().HasForeignKey(x => x.VehicleBrandModelId).WillCascadeOnDelete(false);
            HasOptional(x => x.TransportVehicleTillType).WithMany().HasForeignKey(x => x.TransportVehicleTillTypeId).WillCascadeOnDelete(false);
            HasOptional(x => x.TransportVehicleClimateType).WithMany().HasForeignKey(x => x.TransportVehicleClimateTypeId).WillCascadeOnDelete(false);
            HasOptional(x => x.TransportVehicleLiftType).WithMany().HasForeignKey(x => x.TransportVehicleLiftTypeId).WillCascadeOnDelete(false);
            // The licence-owner and insurance-company references below are all optional, so each
            // of their nullable keys can be set on its own.
            HasOptional(x => x.TrafficInsuranceLicenceOwner).WithMany().HasForeignKey(x => x.TrafficInsuranceLicenceOwnerId).WillCascadeOnDelete(false);
            HasOptional(x => x.InsuranceLicenceOwner).WithMany().HasForeignKey(x => x.InsuranceLicenceOwnerId).WillCascadeOnDelete(false);
            HasOptional(x => x.CommodityLicenceOwner).WithMany().HasForeignKey(x => x.CommodityLicenceOwnerId).WillCascadeOnDelete(false);
            HasOptional(x => x.VehicleInspectionLicenceOwner).WithMany().HasForeignKey(x => x.VehicleInspectionLicenceOwnerId).WillCascadeOnDelete(false);
            HasOptional(x => x.TrafficInsuranceCompany).WithMany().HasForeignKey(x => x.TrafficInsuranceCompanyId).WillCascadeOnDelete(false);
            HasOptional(x => x.InsuranceCompany).WithMany().HasForeignKey(x => x.InsuranceCompanyId).WillCascadeOnDelete(false);
            HasOptional(x => x.CommodityInsuranceCompany).WithMany().HasForeignKey(x => x.CommodityInsuranceCompanyId).WillCascadeOnDelete(false);
            HasOptional(x => x.VehicleInspectionInsuranceCompany).WithMany().HasForeignKey(x => x.VehicleInspectionInsuranceCompanyId).WillCascadeOnDelete(false);
        }
    }
}
