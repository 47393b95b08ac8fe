/*
 * Makes IsDeleted on dbo.TransportVehicleType non-nullable on upgrade and returns it to nullable
 * on downgrade, without touching other columns.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleTypeIsDeletedNotNullable : DbMigration
    {
        public override void Up()
        {
            // Requires the IsDeleted column created by the earlier add-column step for this table.
            AlterColumn("dbo.TransportVehicleType", "IsDeleted", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TransportVehicleType", "IsDeleted", c => c.Boolean());
        }
    }
}
