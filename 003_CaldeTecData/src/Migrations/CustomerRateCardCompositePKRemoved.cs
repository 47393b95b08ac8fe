namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class CustomerRateCardCompositePKRemoved : DbMigration
    {
        public override void Up()
        {
            DropPrimaryKey("dbo.CustomerRateCard");
            AddPrimaryKey("dbo.CustomerRateCard", "Id");
        }
        
        public override void Down()
        {
            DropPrimaryKey("dbo.CustomerRateCard");
            AddPrimaryKey("dbo.CustomerRateCard", new[] { "Id", "TransferTypeId", "CustomerId", "TransportDestinationId", "TransportVehicleCategoryId" });
        }
    }
}
