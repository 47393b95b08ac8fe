/*
 * Reshapes the TransportDestination table. Up adds nullable, unbounded text columns Latitude and
 * Longitude and removes the IsForSourceTransportation flag. Down re-adds that flag as a
 * non-nullable boolean and drops both text columns.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Changes : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportDestination", "Latitude", c => c.String());
            AddColumn("dbo.TransportDestination", "Longitude", c => c.String());
            DropColumn("dbo.TransportDestination", "IsForSourceTransportation");
        }
        
        public override void Down()
        {
            AddColumn("dbo.TransportDestination", "IsForSourceTransportation", c => c.Boolean(nullable: false));
            DropColumn("dbo.TransportDestination", "Longitude");
            DropColumn("dbo.TransportDestination", "Latitude");
        }
    }
}
