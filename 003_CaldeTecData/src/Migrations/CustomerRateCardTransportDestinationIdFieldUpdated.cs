namespace CaldeTec.Data.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.0")]
    public sealed class CustomerRateCardTransportDestinationIdFieldUpdated : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            DropIndex("dbo.CustomerRateCard", new[] { "TransportDestinationId" });
            AlterColumn("dbo.CustomerRateCard", "TransportDestinationId", c => c.Int());
            CreateIndex("dbo.CustomerRateCard", "TransportDestinationId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.CustomerRateCard", new[] { "TransportDestinationId" });
            AlterColumn("dbo.CustomerRateCard", "TransportDestinationId", c => c.Int(nullable: false));
            CreateIndex("dbo.CustomerRateCard", "TransportDestinationId");
        }
        
        #region Designer Methods
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomerRateCardTransportDestinationIdFieldUpdated));
        
        string IMigrationMetadata.Id
        {
            get { return "202012100832314_CustomerRateCard-TransportDestinationId-Field-Updated"; }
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
