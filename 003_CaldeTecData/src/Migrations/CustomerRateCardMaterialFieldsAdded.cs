namespace CaldeTec.Data.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.0")]
    public sealed class CustomerRateCardMaterialFieldsAdded : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.CustomerRateCard", "MaterialId", c => c.Int());
            AddColumn("dbo.CustomerRateCard", "MaterialGroupId", c => c.Int());
            AddColumn("dbo.CustomerRateCard", "MaterialProductGroupId", c => c.Int());
            CreateIndex("dbo.CustomerRateCard", "MaterialId");
            CreateIndex("dbo.CustomerRateCard", "MaterialGroupId");
            CreateIndex("dbo.CustomerRateCard", "MaterialProductGroupId");
            AddForeignKey("dbo.CustomerRateCard", "MaterialId", "dbo.Material", "Id");
            AddForeignKey("dbo.CustomerRateCard", "MaterialGroupId", "dbo.MaterialGroup", "Id");
            AddForeignKey("dbo.CustomerRateCard", "MaterialProductGroupId", "dbo.MaterialProductGroup", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.CustomerRateCard", "MaterialProductGroupId", "dbo.MaterialProductGroup");
            DropForeignKey("dbo.CustomerRateCard", "MaterialGroupId", "dbo.MaterialGroup");
            DropForeignKey("dbo.CustomerRateCard", "MaterialId", "dbo.Material");
            DropIndex("dbo.CustomerRateCard", new[] { "MaterialProductGroupId" });
            DropIndex("dbo.CustomerRateCard", new[] { "MaterialGroupId" });
            DropIndex("dbo.CustomerRateCard", new[] { "MaterialId" });
            DropColumn("dbo.CustomerRateCard", "MaterialProductGroupId");
            DropColumn("dbo.CustomerRateCard", "MaterialGroupId");
            DropColumn("dbo.CustomerRateCard", "MaterialId");
        }
        
        #region Designer Methods
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomerRateCardMaterialFieldsAdded));
        
        string IMigrationMetadata.Id
        {
            get { return "202012110606479_CustomerRateCard-Material-Fields-Added"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        #endregion

    }
}
