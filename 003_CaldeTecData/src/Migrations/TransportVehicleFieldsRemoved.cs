/*
 * Removes three text columns from dbo.TransportVehicle and, when reverted, adds them back in
 * reverse order as empty nullable columns.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportVehicleFieldsRemoved : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.TransportVehicle", "VehiclePlateNumber2");
            DropColumn("dbo.TransportVehicle", "VehicleLicenseOwnerName");
            DropColumn("dbo.TransportVehicle", "VehicleLicenseNumber");
        }
        
        public override void Down()
        {
            // Lengths are 250 for both license fields and 50 for the second plate number; values
            // dropped by Up are not recovered.
            AddColumn("dbo.TransportVehicle", "VehicleLicenseNumber", c => c.String(maxLength: 250));
            AddColumn("dbo.TransportVehicle", "VehicleLicenseOwnerName", c => c.String(maxLength: 250));
            AddColumn("dbo.TransportVehicle", "VehiclePlateNumber2", c => c.String(maxLength: 50));
        }
    }
}
