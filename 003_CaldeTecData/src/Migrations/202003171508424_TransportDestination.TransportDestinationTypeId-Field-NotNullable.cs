/*
 * Migration that makes TransportDestination.TransportDestinationTypeId required, and whose Down
 * makes it nullable again.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace CaldeTec.Data.Migrations
{
public  partial class TransportDestinationTransportDestinationTypeIdFieldNotNullable : DbMigration,IMigrationMetadata
    {
        public override void Up()
        {
            // The index is dropped before the column is altered and rebuilt afterwards, because
            // SQL Server will not alter a column that an index depends on.
            DropIndex("dbo.TransportDestination", new[] { "TransportDestinationTypeId" });
            // Fails if any existing row still holds NULL in this column.
            AlterColumn("dbo.TransportDestination", "TransportDestinationTypeId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportDestination", "TransportDestinationTypeId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.TransportDestination", new[] { "TransportDestinationTypeId" });
            AlterColumn("dbo.TransportDestination", "TransportDestinationTypeId", c => c.Int());
            CreateIndex("dbo.TransportDestination", "TransportDestinationTypeId");
        }
    }
}
