/*
 * Creates the dbo.FuelConsumptionRate table, which ties a decimal rate to a region, a transport
 * vehicle type and the user who added it, and removes the table again on rollback. Down undoes
 * what Up builds, in reverse order.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FuelConsumptionRateTableAdded : DbMigration
    {
        public override void Up()
        {
            // Rate keeps up to 18 digits with 2 after the point, so 5.678 is stored as 5.68.
            // DateModified is the only nullable column, and each of the three foreign key columns
            // gets its own index.
            CreateTable(
                "dbo.FuelConsumptionRate",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Rate = c.Decimal(nullable: false, precision: 18, scale: 2),
                        RegionId = c.Int(nullable: false),
                        TransportVehicleTypeId = c.Int(nullable: false),
                        AddedByUserId = c.Int(nullable: false),
                        DateAdded = c.DateTime(nullable: false),
                        DateModified = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Region", t => t.RegionId)
                .ForeignKey("dbo.TransportVehicleType", t => t.TransportVehicleTypeId)
                .ForeignKey("dbo.User", t => t.AddedByUserId)
                .Index(t => t.RegionId)
                .Index(t => t.TransportVehicleTypeId)
                .Index(t => t.AddedByUserId);
            
        }
        
        public override void Down()
        {
            // Each foreign key and index is removed before DropTable, taking back what Up created
            // in the opposite order.
            DropForeignKey("dbo.FuelConsumptionRate", "AddedByUserId", "dbo.User");
            DropForeignKey("dbo.FuelConsumptionRate", "TransportVehicleTypeId", "dbo.TransportVehicleType");
            DropForeignKey("dbo.FuelConsumptionRate", "RegionId", "dbo.Region");
            DropIndex("dbo.FuelConsumptionRate", new[] { "AddedByUserId" });
            DropIndex("dbo.FuelConsumptionRate", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.FuelConsumptionRate", new[] { "RegionId" });
            DropTable("dbo.FuelConsumptionRate");
        }
    }
}
