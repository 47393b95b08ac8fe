/*
 * Entity Framework migration that creates dbo.TransportDestinationPaidRoad, pairing a from and a
 * to TransportDestination row with authorization IDs, two commitment-letter flags and creator and
 * updater audit columns. Up builds the table with an identity primary key, four foreign keys and
 * an index on each foreign key column. Down takes it apart in reverse: foreign keys first, then
 * indexes, then the table.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportDestinationPaidRoadTableAdded : DbMigration
    {
        public override void Up()
        {
            // The creator and creation date are required, while LastUpdatedByUserId and
            // LastUpdatedOnDate are nullable, so a row that has never been edited leaves them
            // empty. Both user columns reference dbo.User.
            CreateTable(
                "dbo.TransportDestinationPaidRoad",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FromTransportDestinationId = c.Int(nullable: false),
                        ToTransportDestinationId = c.Int(nullable: false),
                        AuthIDFrom = c.String(maxLength: 200),
                        AuthIDTo = c.String(maxLength: 200),
                        LetterOfCommitmentDone = c.Boolean(nullable: false),
                        ReceivedLetterOfCommitmentDone = c.Boolean(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        CreateOnDate = c.DateTime(nullable: false),
                        LastUpdatedByUserId = c.Int(),
                        LastUpdatedOnDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.TransportDestination", t => t.FromTransportDestinationId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .ForeignKey("dbo.TransportDestination", t => t.ToTransportDestinationId)
                .Index(t => t.FromTransportDestinationId)
                .Index(t => t.ToTransportDestinationId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
        }
        
        /// <summary>
        /// Running Down deletes every stored paid-road row together with the table.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.TransportDestinationPaidRoad", "ToTransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportDestinationPaidRoad", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportDestinationPaidRoad", "FromTransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportDestinationPaidRoad", "CreatedByUserId", "dbo.User");
            // Each index dropped here matches one single-column Index call in Up.
            DropIndex("dbo.TransportDestinationPaidRoad", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportDestinationPaidRoad", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportDestinationPaidRoad", new[] { "ToTransportDestinationId" });
            DropIndex("dbo.TransportDestinationPaidRoad", new[] { "FromTransportDestinationId" });
            DropTable("dbo.TransportDestinationPaidRoad");
        }
    }
}
