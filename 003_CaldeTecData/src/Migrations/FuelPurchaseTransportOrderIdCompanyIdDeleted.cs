/*
 * Up renames the CompanyId and TransportOrderId columns of FuelPurchase to Company_Id and
 * TransportOrder_Id and makes both nullable. Down restores the old names and makes the columns
 * required again.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FuelPurchaseTransportOrderIdCompanyIdDeleted : DbMigration
    {
        public override void Up()
        {
            // Both indexes are dropped first because SQL Server will not alter a column that an
            // index depends on. They are rebuilt on the renamed columns at the end.
            DropIndex("dbo.FuelPurchase", new[] { "TransportOrderId" });
            DropIndex("dbo.FuelPurchase", new[] { "CompanyId" });
            RenameColumn(table: "dbo.FuelPurchase", name: "CompanyId", newName: "Company_Id");
            RenameColumn(table: "dbo.FuelPurchase", name: "TransportOrderId", newName: "TransportOrder_Id");
            AlterColumn("dbo.FuelPurchase", "TransportOrder_Id", c => c.Int());
            AlterColumn("dbo.FuelPurchase", "Company_Id", c => c.Int());
            CreateIndex("dbo.FuelPurchase", "Company_Id");
            CreateIndex("dbo.FuelPurchase", "TransportOrder_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.FuelPurchase", new[] { "TransportOrder_Id" });
            DropIndex("dbo.FuelPurchase", new[] { "Company_Id" });
            // Making these columns non-nullable again only succeeds if no row holds a null in
            // either column at that point.
            AlterColumn("dbo.FuelPurchase", "Company_Id", c => c.Int(nullable: false));
            AlterColumn("dbo.FuelPurchase", "TransportOrder_Id", c => c.Int(nullable: false));
            RenameColumn(table: "dbo.FuelPurchase", name: "TransportOrder_Id", newName: "TransportOrderId");
            RenameColumn(table: "dbo.FuelPurchase", name: "Company_Id", newName: "CompanyId");
            CreateIndex("dbo.FuelPurchase", "CompanyId");
            CreateIndex("dbo.FuelPurchase", "TransportOrderId");
        }
    }
}
