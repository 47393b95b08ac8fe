/*
 * Adds an optional FuelConsumptionRate column to dbo.TransportVehicle: existing rows get NULL and
 * values keep two decimal places. Down drops the column and its data.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleFuelConsumptionRateAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportVehicle", "FuelConsumptionRate", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportVehicle", "FuelConsumptionRate");
        }
    }
}
