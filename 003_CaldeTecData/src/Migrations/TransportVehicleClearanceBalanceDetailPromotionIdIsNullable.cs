/*
 * Migration that makes TransportVehicleClearanceBalanceDetail.PromotionId a nullable int, limits
 * TransportVehicleClearanceBalance.PlateNumber to 50 characters and drops ClearanceDescription,
 * with Down reversing each step.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportVehicleClearanceBalanceDetailPromotionIdIsNullable : DbMigration
    {
        public override void Up()
        {
            // The PromotionId index is dropped before the column is altered and recreated
            // afterwards, because SQL Server will not alter a column that an index depends on.
            DropIndex("dbo.TransportVehicleClearanceBalanceDetail", new[] { "PromotionId" });
            AlterColumn("dbo.TransportVehicleClearanceBalance", "PlateNumber", c => c.String(maxLength: 50));
            AlterColumn("dbo.TransportVehicleClearanceBalanceDetail", "PromotionId", c => c.Int());
            CreateIndex("dbo.TransportVehicleClearanceBalanceDetail", "PromotionId");
            DropColumn("dbo.TransportVehicleClearanceBalance", "ClearanceDescription");
        }
        
        public override void Down()
        {
            // ClearanceDescription returns as an unbounded string, without the data Up dropped.
            AddColumn("dbo.TransportVehicleClearanceBalance", "ClearanceDescription", c => c.String());
            DropIndex("dbo.TransportVehicleClearanceBalanceDetail", new[] { "PromotionId" });
            // This fails if any detail row holds a null PromotionId.
            AlterColumn("dbo.TransportVehicleClearanceBalanceDetail", "PromotionId", c => c.Int(nullable: false));
            AlterColumn("dbo.TransportVehicleClearanceBalance", "PlateNumber", c => c.String());
            CreateIndex("dbo.TransportVehicleClearanceBalanceDetail", "PromotionId");
        }
    }
}
