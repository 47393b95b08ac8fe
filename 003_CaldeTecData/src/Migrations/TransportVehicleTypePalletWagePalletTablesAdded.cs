/*
 * Entity Framework migration that adds two tables, each holding a required minimum pallet count
 * tied by foreign key to one vehicle type or one vehicle wage row. Up creates both tables with
 * identity keys and indexed foreign key columns; Down removes constraints, then indexes, then
 * tables.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleTypePalletWagePalletTablesAdded : DbMigration
    {
        public override void Up()
        {
            // No cascadeDelete argument is given, so the database rejects deleting a vehicle type
            // that still has pallet rows.
            CreateTable(
                "dbo.TransportVehicleTypePallet",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        VehicleTypeId = c.Int(nullable: false),
                        TransportVehicleTypePalletMinPallet = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TransportVehicleType", t => t.VehicleTypeId)
                .Index(t => t.VehicleTypeId);
            
            // The principal table dbo.TransportVehicleWage must already exist; its migration Id
            // timestamp 202004171101317 sorts before this one's 202004221309231, so it runs first.
            CreateTable(
                "dbo.TransportVehicleWagePallet",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WageId = c.Int(nullable: false),
                        TransportVehicleWagePalletMinPallet = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TransportVehicleWage", t => t.WageId)
                .Index(t => t.WageId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransportVehicleWagePallet", "WageId", "dbo.TransportVehicleWage");
            DropForeignKey("dbo.TransportVehicleTypePallet", "VehicleTypeId", "dbo.TransportVehicleType");
            DropIndex("dbo.TransportVehicleWagePallet", new[] { "WageId" });
            DropIndex("dbo.TransportVehicleTypePallet", new[] { "VehicleTypeId" });
            DropTable("dbo.TransportVehicleWagePallet");
            DropTable("dbo.TransportVehicleTypePallet");
        }
    }
}
