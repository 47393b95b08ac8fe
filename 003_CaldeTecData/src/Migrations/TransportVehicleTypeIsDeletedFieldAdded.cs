/*
 * Adds an IsDeleted boolean column to dbo.TransportVehicleType on upgrade and drops it again, with
 * its values, on downgrade.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleTypeIsDeletedFieldAdded : DbMigration
    {
        public override void Up()
        {
            // Nullable, so existing rows receive NULL instead of needing a default.
            AddColumn("dbo.TransportVehicleType", "IsDeleted", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportVehicleType", "IsDeleted");
        }
    }
}
