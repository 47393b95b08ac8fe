/*
 * Tightens the existing IsDeleted column on dbo.TransportVehicleBoxType to NOT NULL on upgrade and
 * loosens it back to nullable on downgrade.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleBoxTypeIsDeletedNotNullable : DbMigration
    {
        public override void Up()
        {
            // Needs the IsDeleted column to exist already, so it must run after that column is
            // added.
            AlterColumn("dbo.TransportVehicleBoxType", "IsDeleted", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TransportVehicleBoxType", "IsDeleted", c => c.Boolean());
        }
    }
}
