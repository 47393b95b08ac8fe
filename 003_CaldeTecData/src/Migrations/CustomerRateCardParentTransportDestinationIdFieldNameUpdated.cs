namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class CustomerRateCardParentTransportDestinationIdFieldNameUpdated : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomerRateCardParentTransportDestinationIdFieldNameUpdated));

        string IMigrationMetadata.Id
        {
            get { return "202011250947537_CustomerRateCard-ParentTransportDestinationId-Field-NameUpdated"; }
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
            RenameColumn("dbo.CustomerRateCard", "ParentTransferDestinationId", "ParentTransportDestinationId");
            RenameIndex(table: "dbo.CustomerRateCard", name: "IX_ParentTransferDestinationId", newName: "IX_ParentTransportDestinationId");
        }
        
        public override void Down()
        {
            RenameIndex(table: "dbo.CustomerRateCard", name: "IX_ParentTransportDestinationId", newName: "IX_ParentTransferDestinationId");
            RenameColumn("dbo.CustomerRateCard", "ParentTransportDestinationId", "ParentTransferDestinationId");
        }
    }
}
