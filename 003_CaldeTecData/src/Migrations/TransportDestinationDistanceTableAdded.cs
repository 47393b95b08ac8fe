/*
 * Creates and removes the TransportDestinationDistance table, which stores a distance in
 * kilometres from a begin to an end transport destination as given by a distance provider, with
 * audit columns for the creating and updating user. Up builds the table with its keys and indexes,
 * and Down takes them apart in reverse order.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationDistanceTableAdded : DbMigration
    {
        /// <summary>
        /// Only the provider foreign key cascades, so deleting a provider deletes its distance
        /// rows. Deleting a destination or user still referenced here is refused by the constraint.
        /// No unique index covers the Begin/End pair, so the same route may be stored more than
        /// once.
        /// </summary>
        public override void Up()
        {
            // Begin and End reference dbo.TransportDestination through separate keys, and the
            // created and last-updated users both reference dbo.User. A row that was never updated
            // has null LastUpdatedOn and LastUpdatedByUserId. DistanceInKMs is an int, so 12.7 km
            // must be stored as 12 or 13.
            CreateTable(
                "dbo.TransportDestinationDistance",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BeginTransportDestinationId = c.Int(nullable: false),
                        EndTransportDestinationId = c.Int(nullable: false),
                        DistanceProviderId = c.Int(nullable: false),
                        DistanceInKMs = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        LastUpdatedOn = c.DateTime(),
                        LastUpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TransportDestination", t => t.BeginTransportDestinationId)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.TransportDestination", t => t.EndTransportDestinationId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .ForeignKey("dbo.TransportDestinationDistanceProvider", t => t.DistanceProviderId, cascadeDelete: true)
                .Index(t => t.BeginTransportDestinationId)
                .Index(t => t.EndTransportDestinationId)
                .Index(t => t.DistanceProviderId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
        }
        
        /// <summary>
        /// Undoes Up in reverse order: first the five foreign keys, then the index on each key
        /// column, then the table.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.TransportDestinationDistance", "DistanceProviderId", "dbo.TransportDestinationDistanceProvider");
            DropForeignKey("dbo.TransportDestinationDistance", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportDestinationDistance", "EndTransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportDestinationDistance", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportDestinationDistance", "BeginTransportDestinationId", "dbo.TransportDestination");
            DropIndex("dbo.TransportDestinationDistance", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportDestinationDistance", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportDestinationDistance", new[] { "DistanceProviderId" });
            DropIndex("dbo.TransportDestinationDistance", new[] { "EndTransportDestinationId" });
            DropIndex("dbo.TransportDestinationDistance", new[] { "BeginTransportDestinationId" });
            DropTable("dbo.TransportDestinationDistance");
        }
    }
}
