/*
 * Migration creating the vehicle wage table, whose rows link a region and a vehicle type to a
 * minimum pallet count and an amount, with creation and update audit columns, and adding pallet
 * bounds to vehicle types. Down undoes these steps in reverse dependency order.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleWageTableAdded : DbMigration
    {
        public override void Up()
        {
            // AddedByUserId and DateCreated are required while LastUpdatedByUserId and
            // DateLastUpdated are nullable, so a row never updated keeps both null; both user
            // columns reference dbo.User. Amount holds up to 16 integer digits and 2 decimals
            // (precision 18, scale 2).
            CreateTable(
                "dbo.TransportVehicleWage",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RegionId = c.Int(nullable: false),
                        TransportVehicleTypeId = c.Int(nullable: false),
                        TransportVehicleWageMinPallet = c.Int(nullable: false),
                        TransportVehicleWageAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TransportVehicleWageDateCreated = c.DateTime(nullable: false),
                        TransportVehicleWageDateLastUpdated = c.DateTime(),
                        AddedByUserId = c.Int(nullable: false),
                        LastUpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.AddedByUserId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .ForeignKey("dbo.Region", t => t.RegionId)
                .ForeignKey("dbo.TransportVehicleType", t => t.TransportVehicleTypeId)
                .Index(t => t.RegionId)
                .Index(t => t.TransportVehicleTypeId)
                .Index(t => t.AddedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
            // Both pallet columns are non-nullable, so existing vehicle types get 0 for MinPallet
            // and MaxPallet until set.
            AddColumn("dbo.TransportVehicleType", "MinPallet", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicleType", "MaxPallet", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Foreign keys are dropped before their indexes, and the columns on
            // dbo.TransportVehicleType before the wage table itself.
            DropForeignKey("dbo.TransportVehicleWage", "TransportVehicleTypeId", "dbo.TransportVehicleType");
            DropForeignKey("dbo.TransportVehicleWage", "RegionId", "dbo.Region");
            DropForeignKey("dbo.TransportVehicleWage", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleWage", "AddedByUserId", "dbo.User");
            DropIndex("dbo.TransportVehicleWage", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportVehicleWage", new[] { "AddedByUserId" });
            DropIndex("dbo.TransportVehicleWage", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.TransportVehicleWage", new[] { "RegionId" });
            DropColumn("dbo.TransportVehicleType", "MaxPallet");
            DropColumn("dbo.TransportVehicleType", "MinPallet");
            DropTable("dbo.TransportVehicleWage");
        }
    }
}
