/*
 * Adds a required IsHazardous flag to dbo.TransportType and makes
 * TransportRequestDestinationMaterial.LoadingTypeId optional, rebuilding that column's index
 * around the change.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportTypeIsHazardousFieldAdded : DbMigration
    {
        public override void Up()
        {
            // The index is dropped first because SQL Server cannot alter a column that an index
            // depends on, and it is recreated after the change.
            DropIndex("dbo.TransportRequestDestinationMaterial", new[] { "LoadingTypeId" });
            AddColumn("dbo.TransportType", "IsHazardous", c => c.Boolean(nullable: false));
            AlterColumn("dbo.TransportRequestDestinationMaterial", "LoadingTypeId", c => c.Int());
            CreateIndex("dbo.TransportRequestDestinationMaterial", "LoadingTypeId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.TransportRequestDestinationMaterial", new[] { "LoadingTypeId" });
            // Making the column required again only succeeds if every row holds a LoadingTypeId.
            AlterColumn("dbo.TransportRequestDestinationMaterial", "LoadingTypeId", c => c.Int(nullable: false));
            DropColumn("dbo.TransportType", "IsHazardous");
            CreateIndex("dbo.TransportRequestDestinationMaterial", "LoadingTypeId");
        }
    }
}
