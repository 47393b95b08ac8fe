/*
 * Adds an IsDeleted boolean column to dbo.TransportVehicleBoxType on upgrade and removes it, with
 * any stored values, on downgrade.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleBoxTypeIsDeletedFieldAdded : DbMigration
    {
        public override void Up()
        {
            // Left nullable, so rows already in the table take NULL and need no default.
            AddColumn("dbo.TransportVehicleBoxType", "IsDeleted", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportVehicleBoxType", "IsDeleted");
        }
    }
}
