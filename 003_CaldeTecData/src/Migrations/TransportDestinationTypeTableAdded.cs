/*
 * Creates the TransportDestinationType lookup table that the TransportDestinationTypeId foreign
 * key on TransportDestination points to, with audit columns that tie each row's creation and last
 * update to User rows; Down removes it.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace CaldeTec.Data.Migrations
{
public  partial class TransportDestinationTypeTableAdded : DbMigration,IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.TransportDestinationType",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        IsActive = c.Boolean(nullable: false),
                        CreatedAtUtc = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        UpdatedAtUtc = c.DateTime(),
                        LastUpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
        }
        
        public override void Down()
        {
            // Foreign keys go first, then indexes, then the table. Dropping the table fails while
            // TransportDestination still references it, so the migration that adds that reference
            // must be rolled back first.
            DropForeignKey("dbo.TransportDestinationType", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportDestinationType", "CreatedByUserId", "dbo.User");
            DropIndex("dbo.TransportDestinationType", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportDestinationType", new[] { "CreatedByUserId" });
            DropTable("dbo.TransportDestinationType");
        }
    }
}
