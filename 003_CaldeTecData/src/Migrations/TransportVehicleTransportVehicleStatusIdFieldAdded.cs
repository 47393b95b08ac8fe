/*
 * Adds a required integer TransportVehicleStatusId column to TransportVehicle; rollback drops the
 * column along with its values.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleTransportVehicleStatusIdFieldAdded : DbMigration
    {
        public override void Up()
        {
            // The column is non-nullable, and no default value is given here.
            AddColumn("dbo.TransportVehicle", "TransportVehicleStatusId", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportVehicle", "TransportVehicleStatusId");
        }
    }
}
