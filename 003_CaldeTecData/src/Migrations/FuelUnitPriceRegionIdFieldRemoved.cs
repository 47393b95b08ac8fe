/*
 * Moves dbo.FuelUnitPrice from referencing dbo.Region to referencing dbo.TransportDestination. Up
 * drops the RegionId foreign key and index, adds a nullable TransportDestinationId with its own
 * index and foreign key, then drops RegionId. Down runs the same steps in mirror order.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FuelUnitPriceRegionIdFieldRemoved : DbMigration
    {
        public override void Up()
        {
            // The key and index come off first because the RegionId column they depend on is
            // dropped at the end of Up.
            DropForeignKey("dbo.FuelUnitPrice", "RegionId", "dbo.Region");
            DropIndex("dbo.FuelUnitPrice", new[] { "RegionId" });
            // Nullable: existing rows get NULL here, which the foreign key below lets through.
            AddColumn("dbo.FuelUnitPrice", "TransportDestinationId", c => c.Int());
            CreateIndex("dbo.FuelUnitPrice", "TransportDestinationId");
            AddForeignKey("dbo.FuelUnitPrice", "TransportDestinationId", "dbo.TransportDestination", "Id");
            DropColumn("dbo.FuelUnitPrice", "RegionId");
        }
        
        public override void Down()
        {
            // RegionId comes back as a non-nullable int, but the values Up dropped with the column
            // are not brought back.
            AddColumn("dbo.FuelUnitPrice", "RegionId", c => c.Int(nullable: false));
            DropForeignKey("dbo.FuelUnitPrice", "TransportDestinationId", "dbo.TransportDestination");
            DropIndex("dbo.FuelUnitPrice", new[] { "TransportDestinationId" });
            DropColumn("dbo.FuelUnitPrice", "TransportDestinationId");
            CreateIndex("dbo.FuelUnitPrice", "RegionId");
            AddForeignKey("dbo.FuelUnitPrice", "RegionId", "dbo.Region", "Id");
        }
    }
}
