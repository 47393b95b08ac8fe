namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;

    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public partial class TransportOrderClearanceBalanceNullable : DbMigration
    {
        public override void Up()
        {
            DropIndex("dbo.TransportOrder", new[] { "TransportVehicleClearanceBalanceId" });
            AlterColumn("dbo.TransportOrder", "TransportVehicleClearanceBalanceId", c => c.Int());
            CreateIndex("dbo.TransportOrder", "TransportVehicleClearanceBalanceId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.TransportOrder", new[] { "TransportVehicleClearanceBalanceId" });
            AlterColumn("dbo.TransportOrder", "TransportVehicleClearanceBalanceId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportOrder", "TransportVehicleClearanceBalanceId");
        }
    }
}
