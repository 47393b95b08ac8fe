/*
 * Adds two columns to TransportVehicleClearance: an optional CalculationDate and a required
 * integer CalculationTries. Down drops them in reverse order.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleClearanceCalculationDateCalculationTriesFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportVehicleClearance", "CalculationDate", c => c.DateTime());
            // CalculationTries is non-nullable, so each existing row must get a value when the
            // column is added.
            AddColumn("dbo.TransportVehicleClearance", "CalculationTries", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportVehicleClearance", "CalculationTries");
            DropColumn("dbo.TransportVehicleClearance", "CalculationDate");
        }
    }
}
