namespace CaldeTec.Data.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.0")]
    public sealed class CustomerClearanceWarehouseIdFieldAdded : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            DropForeignKey("dbo.CustomerClearance", "UnitOfMeasureId", "dbo.UnitOfMeasure");
            DropIndex("dbo.CustomerClearance", new[] { "UnitOfMeasureId" });
            AddColumn("dbo.CustomerClearance", "WarehouseId", c => c.Int(nullable: false));
            CreateIndex("dbo.CustomerClearance", "WarehouseId");
            AddForeignKey("dbo.CustomerClearance", "WarehouseId", "dbo.TransportDestination", "Id");
            DropColumn("dbo.CustomerClearance", "UnitOfMeasureId");
        }
        
        public override void Down()
        {
            AddColumn("dbo.CustomerClearance", "UnitOfMeasureId", c => c.Int(nullable: false));
            DropForeignKey("dbo.CustomerClearance", "WarehouseId", "dbo.TransportDestination");
            DropIndex("dbo.CustomerClearance", new[] { "WarehouseId" });
            DropColumn("dbo.CustomerClearance", "WarehouseId");
            CreateIndex("dbo.CustomerClearance", "UnitOfMeasureId");
            AddForeignKey("dbo.CustomerClearance", "UnitOfMeasureId", "dbo.UnitOfMeasure", "Id");
        }
        
        #region Designer Methods
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomerClearanceWarehouseIdFieldAdded));
        
        string IMigrationMetadata.Id
        {
            get { return "202012081322436_CustomerClearance-WarehouseId-Field-Added"; }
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
