/*
 * Adds a nullable waybill series text column of at most five characters and a required integer
 * waybill number to the transport destination table, and rolls back by dropping both columns.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationWaybillSeriesWaybillNumberFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportDestination", "WaybillSeries", c => c.String(maxLength: 5));
            AddColumn("dbo.TransportDestination", "WaybillNumber", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportDestination", "WaybillNumber");
            DropColumn("dbo.TransportDestination", "WaybillSeries");
        }
    }
}
