/*
 * Links dbo.TransportVehicle to dbo.VehicleBrand and dbo.VehicleBrandModel through two int
 * columns, each indexed and given a foreign key to the target's Id; Down undoes this in reverse
 * order.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportVehicleVehicleBrandVehicleBrandModelFieldsAdded : DbMigration
    {
        public override void Up()
        {
            // Nullable so existing vehicles can stay without a brand or model.
            AddColumn("dbo.TransportVehicle", "VehicleBrandId", c => c.Int());
            AddColumn("dbo.TransportVehicle", "VehicleBrandModelId", c => c.Int());
            CreateIndex("dbo.TransportVehicle", "VehicleBrandId");
            CreateIndex("dbo.TransportVehicle", "VehicleBrandModelId");
            AddForeignKey("dbo.TransportVehicle", "VehicleBrandId", "dbo.VehicleBrand", "Id");
            AddForeignKey("dbo.TransportVehicle", "VehicleBrandModelId", "dbo.VehicleBrandModel", "Id");
        }
        
        public override void Down()
        {
            // Foreign keys and indexes go before the columns, since SQL Server will not drop a
            // column that an index or constraint still uses.
            DropForeignKey("dbo.TransportVehicle", "VehicleBrandModelId", "dbo.VehicleBrandModel");
            DropForeignKey("dbo.TransportVehicle", "VehicleBrandId", "dbo.VehicleBrand");
            DropIndex("dbo.TransportVehicle", new[] { "VehicleBrandModelId" });
            DropIndex("dbo.TransportVehicle", new[] { "VehicleBrandId" });
            DropColumn("dbo.TransportVehicle", "VehicleBrandModelId");
            DropColumn("dbo.TransportVehicle", "VehicleBrandId");
        }
    }
}
