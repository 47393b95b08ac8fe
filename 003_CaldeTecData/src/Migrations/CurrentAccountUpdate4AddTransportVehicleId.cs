/*
 * Repoints dbo.CurrentAccount from dbo.Company to dbo.TransportVehicle by swapping CompanyId for a
 * required TransportVehicleId, and gives dbo.CurrentAccountTransaction an optional
 * TransportOrderId foreign key. Down reverses both changes.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccountUpdate4AddTransportVehicleId : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index on CompanyId are removed first because the column cannot
            // be dropped while they depend on it. That drop happens last.
            DropForeignKey("dbo.CurrentAccount", "CompanyId", "dbo.Company");
            DropIndex("dbo.CurrentAccount", new[] { "CompanyId" });
            AddColumn("dbo.CurrentAccount", "TransportVehicleId", c => c.Int(nullable: false));
            AddColumn("dbo.CurrentAccountTransaction", "TransportOrderId", c => c.Int());
            CreateIndex("dbo.CurrentAccount", "TransportVehicleId");
            CreateIndex("dbo.CurrentAccountTransaction", "TransportOrderId");
            AddForeignKey("dbo.CurrentAccount", "TransportVehicleId", "dbo.TransportVehicle", "Id");
            AddForeignKey("dbo.CurrentAccountTransaction", "TransportOrderId", "dbo.TransportOrder", "Id");
            DropColumn("dbo.CurrentAccount", "CompanyId");
        }
        
        public override void Down()
        {
            // CompanyId is re-added before anything else, so the index and foreign key at the end
            // have a column to attach to. No row values are restored.
            AddColumn("dbo.CurrentAccount", "CompanyId", c => c.Int(nullable: false));
            DropForeignKey("dbo.CurrentAccountTransaction", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.CurrentAccount", "TransportVehicleId", "dbo.TransportVehicle");
            DropIndex("dbo.CurrentAccountTransaction", new[] { "TransportOrderId" });
            DropIndex("dbo.CurrentAccount", new[] { "TransportVehicleId" });
            DropColumn("dbo.CurrentAccountTransaction", "TransportOrderId");
            DropColumn("dbo.CurrentAccount", "TransportVehicleId");
            CreateIndex("dbo.CurrentAccount", "CompanyId");
            AddForeignKey("dbo.CurrentAccount", "CompanyId", "dbo.Company", "Id");
        }
    }
}
