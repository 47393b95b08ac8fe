/*
 * Adds nullable, unbounded text columns Latitude and Longitude to TransportDestination, and Down
 * removes them again.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportDestination", "Latitude", c => c.String());
            AddColumn("dbo.TransportDestination", "Longitude", c => c.String());
        }
        
        public override void Down()
        {
            // The columns are dropped in the reverse of the order Up added them.
            DropColumn("dbo.TransportDestination", "Longitude");
            DropColumn("dbo.TransportDestination", "Latitude");
        }
    }
}
