namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationTypeIsRouteNotNullable : DbMigration
    {
        public override void Up()
        {
            // Destination type rows still holding a null IsRoute are set to false first, since no
            // default is given.
            Sql("UPDATE dbo.TransportDestinationType SET IsRoute = 0 WHERE IsRoute IS NULL");
            AlterColumn("dbo.TransportDestinationType", "IsRoute", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TransportDestinationType", "IsRoute", c => c.Boolean());
        }
    }
}
