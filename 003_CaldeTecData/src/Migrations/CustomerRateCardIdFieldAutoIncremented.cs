namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class CustomerRateCardIdFieldAutoIncremented : DbMigration
    {
        public override void Up()
        {
            DropPrimaryKey("dbo.CustomerRateCard");
            AlterColumn("dbo.CustomerRateCard", "Id", c => c.Int(nullable: false, identity: true));
            AddPrimaryKey("dbo.CustomerRateCard", new[] { "Id", "TransferTypeId", "CustomerId", "TransportDestinationId", "TransportVehicleCategoryId" });
        }
        
        public override void Down()
        {
            DropPrimaryKey("dbo.CustomerRateCard");
            AlterColumn("dbo.CustomerRateCard", "Id", c => c.Int(nullable: false));
            AddPrimaryKey("dbo.CustomerRateCard", new[] { "Id", "TransferTypeId", "CustomerId", "TransportDestinationId", "TransportVehicleCategoryId" });
        }
    }
}
