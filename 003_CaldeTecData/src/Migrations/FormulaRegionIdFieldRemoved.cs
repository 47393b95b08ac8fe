/*
 * Up removes Formula.RegionId with its index and Region foreign key. It also adds a nullable,
 * indexed TransportDestinationId column to TransportVehicleClearance that references
 * TransportDestination. Down reverses both changes.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FormulaRegionIdFieldRemoved : DbMigration
    {
        public override void Up()
        {
            // Up drops the RegionId foreign key and index before the column itself, because the
            // column cannot be removed while they depend on it.
            DropForeignKey("dbo.Formula", "RegionId", "dbo.Region");
            DropIndex("dbo.Formula", new[] { "RegionId" });
            AddColumn("dbo.TransportVehicleClearance", "TransportDestinationId", c => c.Int());
            CreateIndex("dbo.TransportVehicleClearance", "TransportDestinationId");
            AddForeignKey("dbo.TransportVehicleClearance", "TransportDestinationId", "dbo.TransportDestination", "Id");
            DropColumn("dbo.Formula", "RegionId");
        }
        
        public override void Down()
        {
            // Down re-adds RegionId as a nullable int before it recreates the index and key, but
            // the values dropped by Up do not return.
            AddColumn("dbo.Formula", "RegionId", c => c.Int());
            DropForeignKey("dbo.TransportVehicleClearance", "TransportDestinationId", "dbo.TransportDestination");
            DropIndex("dbo.TransportVehicleClearance", new[] { "TransportDestinationId" });
            DropColumn("dbo.TransportVehicleClearance", "TransportDestinationId");
            CreateIndex("dbo.Formula", "RegionId");
            AddForeignKey("dbo.Formula", "RegionId", "dbo.Region", "Id");
        }
    }
}
