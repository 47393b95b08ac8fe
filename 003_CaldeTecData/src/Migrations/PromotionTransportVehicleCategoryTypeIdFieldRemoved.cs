/*
 * Up adds a nullable TransportVehicleCategoryId to dbo.Promotion, indexed and keyed to
 * dbo.TransportVehicleCategory. Down drops the key, the index and the column, in that order.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PromotionTransportVehicleCategoryTypeIdFieldRemoved : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing Promotion rows get NULL and pass the new foreign
            // key.
            AddColumn("dbo.Promotion", "TransportVehicleCategoryId", c => c.Int());
            CreateIndex("dbo.Promotion", "TransportVehicleCategoryId");
            AddForeignKey("dbo.Promotion", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Promotion", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory");
            DropIndex("dbo.Promotion", new[] { "TransportVehicleCategoryId" });
            DropColumn("dbo.Promotion", "TransportVehicleCategoryId");
        }
    }
}
