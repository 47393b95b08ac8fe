namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;

    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public partial class TrailerVehicleModelIdFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Trailer", "VehicleModelId", c => c.Int());
            CreateIndex("dbo.Trailer", "VehicleModelId");
            AddForeignKey("dbo.Trailer", "VehicleModelId", "dbo.VehicleBrandModel", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Trailer", "VehicleModelId", "dbo.VehicleBrandModel");
            DropIndex("dbo.Trailer", new[] { "VehicleModelId" });
            DropColumn("dbo.Trailer", "VehicleModelId");
        }
    }
}
