namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class FuelPriceFromCustomerCompanyIdTransportDestinationIdIsNullable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FuelPriceFromCustomerCompanyIdTransportDestinationIdIsNullable));
        
        string IMigrationMetadata.Id
        {
            get { return "202006301434564_FuelPriceFromCustomer-CompanyId-TransportDestinationId-IsNullable"; }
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
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "CompanyId" });
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "TransportDestinationId" });
            AlterColumn("dbo.FuelPriceFromCustomer", "CompanyId", c => c.Int());
            AlterColumn("dbo.FuelPriceFromCustomer", "TransportDestinationId", c => c.Int());
            CreateIndex("dbo.FuelPriceFromCustomer", "CompanyId");
            CreateIndex("dbo.FuelPriceFromCustomer", "TransportDestinationId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "TransportDestinationId" });
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "CompanyId" });
            AlterColumn("dbo.FuelPriceFromCustomer", "TransportDestinationId", c => c.Int(nullable: false));
            AlterColumn("dbo.FuelPriceFromCustomer", "CompanyId", c => c.Int(nullable: false));
            CreateIndex("dbo.FuelPriceFromCustomer", "TransportDestinationId");
            CreateIndex("dbo.FuelPriceFromCustomer", "CompanyId");
        }
    }
}
