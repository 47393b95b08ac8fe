namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportVehicleWageTransportVehicleCategoryIdIsNullable : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.TransportVehicleCategory", "AddedByUserId", "dbo.User");
            DropIndex("dbo.TransportVehicleWage", new[] { "TransportVehicleCategoryId" });
            AlterColumn("dbo.TransportVehicleWage", "TransportVehicleCategoryId", c => c.Int());
            CreateIndex("dbo.TransportVehicleWage", "TransportVehicleCategoryId");
            AddForeignKey("dbo.TransportVehicleCategory", "AddedByUserId", "dbo.User", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransportVehicleCategory", "AddedByUserId", "dbo.User");
            DropIndex("dbo.TransportVehicleWage", new[] { "TransportVehicleCategoryId" });
            AlterColumn("dbo.TransportVehicleWage", "TransportVehicleCategoryId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportVehicleWage", "TransportVehicleCategoryId");
            AddForeignKey("dbo.TransportVehicleCategory", "AddedByUserId", "dbo.User", "Id", cascadeDelete: true);
        }
    }
}
