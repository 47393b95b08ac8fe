namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class FuelConsumptionRateMaterialProductGroupIdIsNullable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FuelConsumptionRateMaterialProductGroupIdIsNullable));
        
        string IMigrationMetadata.Id
        {
            get { return "202006301414355_FuelConsumptionRate-MaterialProductGroupId-IsNullable"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            DropIndex("dbo.FuelConsumptionRate", new[] { "MaterialProductGroupId" });
            AlterColumn("dbo.FuelConsumptionRate", "MaterialProductGroupId", c => c.Int());
            CreateIndex("dbo.FuelConsumptionRate", "MaterialProductGroupId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.FuelConsumptionRate", new[] { "MaterialProductGroupId" });
            AlterColumn("dbo.FuelConsumptionRate", "MaterialProductGroupId", c => c.Int(nullable: false));
            CreateIndex("dbo.FuelConsumptionRate", "MaterialProductGroupId");
        }
    }
}
