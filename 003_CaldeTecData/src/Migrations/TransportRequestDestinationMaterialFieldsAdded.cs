/*
 * Links each TransportRequestDestinationMaterial row to a TransportType through a new required
 * TransportTypeId and adds an optional Description of up to 1000 characters. Down reverses both
 * changes.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportRequestDestinationMaterialFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportRequestDestinationMaterial", "TransportTypeId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportRequestDestinationMaterial", "Description", c => c.String(maxLength: 1000));
            // The index on the new key column is created before the foreign key that uses it.
            CreateIndex("dbo.TransportRequestDestinationMaterial", "TransportTypeId");
            AddForeignKey("dbo.TransportRequestDestinationMaterial", "TransportTypeId", "dbo.TransportType", "Id");
        }
        
        public override void Down()
        {
            // Teardown runs in reverse order: the foreign key goes first, then the index, because
            // a column cannot be dropped while either still depends on it.
            DropForeignKey("dbo.TransportRequestDestinationMaterial", "TransportTypeId", "dbo.TransportType");
            DropIndex("dbo.TransportRequestDestinationMaterial", new[] { "TransportTypeId" });
            DropColumn("dbo.TransportRequestDestinationMaterial", "Description");
            DropColumn("dbo.TransportRequestDestinationMaterial", "TransportTypeId");
        }
    }
}
