namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class CustomerRateCardParentTransportDestinationIdFieldAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomerRateCardParentTransportDestinationIdFieldAdded));

        string IMigrationMetadata.Id
        {
            get { return "202011250732248_CustomerRateCard-ParentTransportDestinationId-Field-Added"; }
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
            AddColumn("dbo.CustomerRateCard", "ParentTransferDestinationId", c => c.Int());
            CreateIndex("dbo.CustomerRateCard", "ParentTransferDestinationId");
            AddForeignKey("dbo.CustomerRateCard", "ParentTransferDestinationId", "dbo.TransportDestination", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.CustomerRateCard", "ParentTransferDestinationId", "dbo.TransportDestination");
            DropIndex("dbo.CustomerRateCard", new[] { "ParentTransferDestinationId" });
            DropColumn("dbo.CustomerRateCard", "ParentTransferDestinationId");
        }
    }
}
