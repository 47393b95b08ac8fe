/*
 * Up replaces the UnitOfMeasureId column of TransportVehicleClearanceBalance, along with its index
 * and UnitOfMeasure foreign key, with a required, indexed CurrencyId column that references
 * Currency. Down swaps them back.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleClearanceUnitOfMeasureIdRemovedCurrencyIdAdded : DbMigration
    {
        public override void Up()
        {
            // The old key and index are dropped before the column drop at the end of Up. The new
            // column is added before its index and foreign key are created on it.
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "UnitOfMeasureId", "dbo.UnitOfMeasure");
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "UnitOfMeasureId" });
            AddColumn("dbo.TransportVehicleClearanceBalance", "CurrencyId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportVehicleClearanceBalance", "CurrencyId");
            AddForeignKey("dbo.TransportVehicleClearanceBalance", "CurrencyId", "dbo.Currency", "Id");
            DropColumn("dbo.TransportVehicleClearanceBalance", "UnitOfMeasureId");
        }
        
        public override void Down()
        {
            // Down brings UnitOfMeasureId back as a required int, but its former values are not
            // restored.
            AddColumn("dbo.TransportVehicleClearanceBalance", "UnitOfMeasureId", c => c.Int(nullable: false));
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "CurrencyId", "dbo.Currency");
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "CurrencyId" });
            DropColumn("dbo.TransportVehicleClearanceBalance", "CurrencyId");
            CreateIndex("dbo.TransportVehicleClearanceBalance", "UnitOfMeasureId");
            AddForeignKey("dbo.TransportVehicleClearanceBalance", "UnitOfMeasureId", "dbo.UnitOfMeasure", "Id");
        }
    }
}
