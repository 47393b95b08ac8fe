/*
 * Entity Framework migration that links each TransportDestination to a TransportDestinationType:
 * Up adds a nullable int column, indexes it and makes it a foreign key to the type table's Id, and
 * Down removes these in reverse order.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace CaldeTec.Data.Migrations
{
public  partial class TransportDestinationTransportDestinationTypeIdFieldAdded : DbMigration,IMigrationMetadata
    {
        public override void Up()
        {
            // Nullable, so rows already in the table get NULL here and need no value.
            AddColumn("dbo.TransportDestination", "TransportDestinationTypeId", c => c.Int());
            CreateIndex("dbo.TransportDestination", "TransportDestinationTypeId");
            AddForeignKey("dbo.TransportDestination", "TransportDestinationTypeId", "dbo.TransportDestinationType", "Id");
        }
        
        public override void Down()
        {
            // The foreign key goes first, because the column cannot be dropped while a constraint
            // still refers to it.
            DropForeignKey("dbo.TransportDestination", "TransportDestinationTypeId", "dbo.TransportDestinationType");
            DropIndex("dbo.TransportDestination", new[] { "TransportDestinationTypeId" });
            DropColumn("dbo.TransportDestination", "TransportDestinationTypeId");
        }
    }
}
