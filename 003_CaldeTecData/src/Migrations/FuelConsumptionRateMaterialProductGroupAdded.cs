namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class FuelConsumptionRateMaterialProductGroupAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FuelConsumptionRateMaterialProductGroupAdded));
        
        public override void Up()
        {
            DropIndex("dbo.FuelConsumptionRate", new[] { "LastUpdatedByUserId" });
            AddColumn("dbo.FuelConsumptionRate", "MaterialProductGroupId", c => c.Int(nullable: false));
            AlterColumn("dbo.FuelConsumptionRate", "LastUpdatedByUserId", c => c.Int());
            CreateIndex("dbo.FuelConsumptionRate", "MaterialProductGroupId");
            CreateIndex("dbo.FuelConsumptionRate", "LastUpdatedByUserId");
            AddForeignKey("dbo.FuelConsumptionRate", "MaterialProductGroupId", "dbo.MaterialProductGroup", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.FuelConsumptionRate", "MaterialProductGroupId", "dbo.MaterialProductGroup");
            DropIndex("dbo.FuelConsumptionRate", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.FuelConsumptionRate", new[] { "MaterialProductGroupId" });
            AlterColumn("dbo.FuelConsumptionRate", "LastUpdatedByUserId", c => c.Int(nullable: false));
            DropColumn("dbo.FuelConsumptionRate", "MaterialProductGroupId");
            CreateIndex("dbo.FuelConsumptionRate", "LastUpdatedByUserId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202005111055260_FuelConsumptionRate-MaterialProductGroup-Added"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
