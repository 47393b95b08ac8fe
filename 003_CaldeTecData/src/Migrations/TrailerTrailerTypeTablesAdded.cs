/*
 * Entity Framework 6 migration that adds a TrailerType lookup table and a Trailer table that
 * points to it. Trailer also links to existing tables: User, Company, TransportDestination,
 * VehicleBrand, VehicleOwnership and Currency. Up creates both tables with their keys and indexes,
 * and Down removes them in reverse order. The designer half of this partial class supplies the
 * migration Id and the stored target model, which EF uses to order this migration and record it as
 * applied.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TrailerTrailerTypeTablesAdded : DbMigration
    {
        /// <summary>
        /// TrailerType is created first because Trailer's TrailerTypeId foreign key needs the
        /// referenced table to exist. The other referenced tables are not created here, so they
        /// must already exist when Up runs or the constraints fail.
        /// </summary>
        public override void Up()
        {
            // Every row needs CreatedOnUtc and CreatedByUserId, while the LastUpdated pair is
            // nullable, so a row that was never edited keeps nulls there. Each foreign key column
            // also gets its own index.
            CreateTable(
                "dbo.TrailerType",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        Deleted = c.Boolean(nullable: false),
                        CreatedOnUtc = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        LastUpdatedOnUtc = c.DateTime(),
                        LastUpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
            // Only the OwnerCompanyId key cascades, so deleting a Company deletes its trailers.
            // The other keys have no cascade, so deleting a referenced type, brand, ownership,
            // destination, currency or user fails while a trailer still points to it.
            // VehicleValueCurrencyId is nullable, so a value can be stored without a currency.
            // VehicleValue is decimal(18,2), which holds up to 16 digits before the point and 2
            // after, e.g. 12345.67.
            CreateTable(
                "dbo.Trailer",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RegistrationNumber = c.String(maxLength: 50),
                        VehicleIdentificationNumber = c.String(maxLength: 50),
                        BrandId = c.Int(nullable: false),
                        Model = c.String(nullable: false, maxLength: 50),
                        ManufacturingYear = c.String(),
                        TrailerTypeId = c.Int(nullable: false),
                        Color = c.String(),
                        Length = c.Int(nullable: false),
                        Width = c.Int(nullable: false),
                        Height = c.Int(nullable: false),
                        WeightCapacity = c.Int(nullable: false),
                        IndependentSuspensionAxlesCount = c.Int(nullable: false),
                        LeasedAxlesCount = c.Int(nullable: false),
                        OwnerCompanyId = c.Int(nullable: false),
                        TransportDestinationId = c.Int(nullable: false),
                        VehicleValue = c.Decimal(nullable: false, precision: 18, scale: 2),
                        VehicleValueCurrencyId = c.Int(),
                        VehicleOwnershipId = c.Int(nullable: false),
                        IsFinanced = c.Boolean(nullable: false),
                        IsInsuranceActive = c.Boolean(nullable: false),
                        InsuranceActiveFromUtc = c.DateTime(nullable: false),
                        InssuranceValidUntilUtc = c.DateTime(nullable: false),
                        InsuranceRemainingDaysCount = c.Int(nullable: false),
                        Deleted = c.Boolean(nullable: false),
                        CreatedOnUtc = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        LastUpdatedOnUtc = c.DateTime(),
                        LastUpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .ForeignKey("dbo.Company", t => t.OwnerCompanyId, cascadeDelete: true)
                .ForeignKey("dbo.TrailerType", t => t.TrailerTypeId)
                .ForeignKey("dbo.TransportDestination", t => t.TransportDestinationId)
                .ForeignKey("dbo.VehicleBrand", t => t.BrandId)
                .ForeignKey("dbo.VehicleOwnership", t => t.VehicleOwnershipId)
                .ForeignKey("dbo.Currency", t => t.VehicleValueCurrencyId)
                .Index(t => t.OwnerCompanyId)
                .Index(t => t.BrandId)
                .Index(t => t.TrailerTypeId)
                .Index(t => t.TransportDestinationId)
                .Index(t => t.VehicleOwnershipId)
                .Index(t => t.VehicleValueCurrencyId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
        }
        
        /// <summary>
        /// Down undoes Up in three stages: first every foreign key on both tables, then every
        /// index, then the tables, with Trailer dropped before TrailerType.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.Trailer", "VehicleValueCurrencyId", "dbo.Currency");
            DropForeignKey("dbo.Trailer", "VehicleOwnershipId", "dbo.VehicleOwnership");
            DropForeignKey("dbo.Trailer", "TransportDestinationId", "dbo.TransportDestination");
            // This constraint has to go before DropTable("dbo.TrailerType"), because SQL Server
            // will not drop a table that a foreign key still references.
            DropForeignKey("dbo.Trailer", "TrailerTypeId", "dbo.TrailerType");
            DropForeignKey("dbo.Trailer", "OwnerCompanyId", "dbo.Company");
            DropForeignKey("dbo.Trailer", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.Trailer", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.Trailer", "BrandId", "dbo.VehicleBrand");
            DropForeignKey("dbo.TrailerType", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TrailerType", "CreatedByUserId", "dbo.User");
            // These indexes were created by Up on the foreign key columns, and they are dropped
            // explicitly before each table is dropped.
            DropIndex("dbo.Trailer", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.Trailer", new[] { "CreatedByUserId" });
            DropIndex("dbo.Trailer", new[] { "VehicleValueCurrencyId" });
            DropIndex("dbo.Trailer", new[] { "VehicleOwnershipId" });
            DropIndex("dbo.Trailer", new[] { "TransportDestinationId" });
            DropIndex("dbo.Trailer", new[] { "TrailerTypeId" });
            DropIndex("dbo.Trailer", new[] { "BrandId" });
            DropIndex("dbo.Trailer", new[] { "OwnerCompanyId" });
            DropIndex("dbo.TrailerType", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TrailerType", new[] { "CreatedByUserId" });
            DropTable("dbo.Trailer");
            DropTable("dbo.TrailerType");
        }
    }
}
