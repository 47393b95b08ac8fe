/*
 * Adds two boolean columns. VehicleOwnership gets a nullable IsIncludedMonthlyPayment, and
 * TransportVehicleOwnershipType gets a required IsExisting whose default of false fills rows
 * already in the table.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VehicleOwnershipTransportVehicleOwnershipTypeEdits : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.VehicleOwnership", "IsIncludedMonthlyPayment", c => c.Boolean());
            AddColumn("dbo.TransportVehicleOwnershipType", "IsExisting", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        /// <summary>
        /// Drops the two columns in the reverse of the order Up added them.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.TransportVehicleOwnershipType", "IsExisting");
            DropColumn("dbo.VehicleOwnership", "IsIncludedMonthlyPayment");
        }
    }
}
