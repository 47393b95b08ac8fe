/*
 * Creates dbo.TransportDestinationDistanceProvider with an identity key, a required provider code,
 * an optional name, a system flag and audit columns. Both audit user columns are indexed and
 * reference dbo.User. Down removes the constraints and indexes before dropping the table.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationDistanceProviderTableAdded : DbMigration
    {
        public override void Up()
        {
            // CreatedOn and CreatedByUserId are required on insert. LastUpdatedOn and
            // LastUpdatedByUserId are nullable, so a row that was never updated keeps both empty.
            CreateTable(
                "dbo.TransportDestinationDistanceProvider",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ProviderCode = c.String(nullable: false, maxLength: 100),
                        Name = c.String(maxLength: 500),
                        IsSystem = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        LastUpdatedOn = c.DateTime(),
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
            // Runs in the reverse order of Up: the foreign keys first, then their indexes, then
            // the table.
            DropForeignKey("dbo.TransportDestinationDistanceProvider", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportDestinationDistanceProvider", "CreatedByUserId", "dbo.User");
            DropIndex("dbo.TransportDestinationDistanceProvider", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportDestinationDistanceProvider", new[] { "CreatedByUserId" });
            DropTable("dbo.TransportDestinationDistanceProvider");
        }
    }
}
