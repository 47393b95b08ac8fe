/*
 * Migration that moves pallet counts out of the vehicle category table into their own table, so
 * one category can hold several pallet rows; cascade delete removes these rows with their
 * category.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VehicleCategoryPalletstableadded : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.VehicleCategoryPallets",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportVehicleCategoryId = c.Int(nullable: false),
                        PalletCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TransportVehicleCategory", t => t.TransportVehicleCategoryId, cascadeDelete: true)
                .Index(t => t.TransportVehicleCategoryId);
            
            // The old values are not copied into the new table before the column is dropped.
            DropColumn("dbo.TransportVehicleCategory", "PalletCount");
        }
        
        public override void Down()
        {
            AddColumn("dbo.TransportVehicleCategory", "PalletCount", c => c.Int(nullable: false));
            // The foreign key goes before its index and table.
            DropForeignKey("dbo.VehicleCategoryPallets", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory");
            DropIndex("dbo.VehicleCategoryPallets", new[] { "TransportVehicleCategoryId" });
            DropTable("dbo.VehicleCategoryPallets");
        }
    }
}
