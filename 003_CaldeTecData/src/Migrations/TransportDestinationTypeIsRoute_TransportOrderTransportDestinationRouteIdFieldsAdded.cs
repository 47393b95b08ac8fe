/*
 * Adds a nullable IsRoute flag to destination types and a nullable TransportDestinationRouteId to
 * transport orders, indexed and tied by foreign key to TransportDestination.Id; Down reverses each
 * step in the opposite order.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationTypeIsRoute_TransportOrderTransportDestinationRouteIdFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportDestinationType", "IsRoute", c => c.Boolean());
            AddColumn("dbo.TransportOrder", "TransportDestinationRouteId", c => c.Int());
            CreateIndex("dbo.TransportOrder", "TransportDestinationRouteId");
            AddForeignKey("dbo.TransportOrder", "TransportDestinationRouteId", "dbo.TransportDestination", "Id");
        }
        
        public override void Down()
        {
            // The foreign key goes first because SQL Server will not drop a column that a
            // constraint still references.
            DropForeignKey("dbo.TransportOrder", "TransportDestinationRouteId", "dbo.TransportDestination");
            DropIndex("dbo.TransportOrder", new[] { "TransportDestinationRouteId" });
            DropColumn("dbo.TransportOrder", "TransportDestinationRouteId");
            DropColumn("dbo.TransportDestinationType", "IsRoute");
        }
    }
}
