namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class FuelConsumptionRateRegionIdNullable : DbMigration
    {
        public override void Up()
        {
            DropIndex("dbo.FuelConsumptionRate", new[] { "RegionId" });
            AlterColumn("dbo.FuelConsumptionRate", "RegionId", c => c.Int());
            CreateIndex("dbo.FuelConsumptionRate", "RegionId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.FuelConsumptionRate", new[] { "RegionId" });
            AlterColumn("dbo.FuelConsumptionRate", "RegionId", c => c.Int(nullable: false));
            CreateIndex("dbo.FuelConsumptionRate", "RegionId");
        }
    }
}
