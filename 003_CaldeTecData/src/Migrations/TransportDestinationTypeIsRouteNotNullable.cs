namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationTypeIsRouteNotNullable : DbMigration
    {
        public override void Up()
        {
            // Fails while any destination type row still holds a null IsRoute, since no default is
            // given.
            AlterColumn("dbo.TransportDestinationType", "IsRoute", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TransportDestinationType", "IsRoute", c => c.Boolean());
        }
    }
}
