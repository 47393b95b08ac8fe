/*
 * Makes TransportOrderVehicleMaterial.LoadingTypeId optional, and Down makes it required again.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class VehicleMaterialLoadingTypeIdnullable : DbMigration
    {
        public override void Up()
        {
            // The index is dropped before the column change and rebuilt after it, because SQL
            // Server cannot alter a column that an index depends on.
            DropIndex("dbo.TransportOrderVehicleMaterial", new[] { "LoadingTypeId" });
            AlterColumn("dbo.TransportOrderVehicleMaterial", "LoadingTypeId", c => c.Int());
            CreateIndex("dbo.TransportOrderVehicleMaterial", "LoadingTypeId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.TransportOrderVehicleMaterial", new[] { "LoadingTypeId" });
            // This fails if any row holds a null LoadingTypeId by the time Down runs.
            AlterColumn("dbo.TransportOrderVehicleMaterial", "LoadingTypeId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportOrderVehicleMaterial", "LoadingTypeId");
        }
    }
}
