/*
 * Migration that makes TransportVehicleId, ClearanceFromDate and ClearanceToDate on
 * dbo.TransportVehicleClearance non-nullable, and makes them nullable again on Down.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportVehicleClearanceChanges : DbMigration
    {
        public override void Up()
        {
            // The index is dropped and later recreated around the alters, because SQL Server will
            // not alter an indexed column.
            DropIndex("dbo.TransportVehicleClearance", new[] { "TransportVehicleId" });
            // No values are filled in first, so Up fails on rows that have nulls in any of these
            // three columns.
            AlterColumn("dbo.TransportVehicleClearance", "TransportVehicleId", c => c.Int(nullable: false));
            AlterColumn("dbo.TransportVehicleClearance", "ClearanceFromDate", c => c.DateTime(nullable: false));
            AlterColumn("dbo.TransportVehicleClearance", "ClearanceToDate", c => c.DateTime(nullable: false));
            CreateIndex("dbo.TransportVehicleClearance", "TransportVehicleId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.TransportVehicleClearance", new[] { "TransportVehicleId" });
            // Loosening back to nullable cannot fail on existing data, and it runs in the reverse
            // order of Up.
            AlterColumn("dbo.TransportVehicleClearance", "ClearanceToDate", c => c.DateTime());
            AlterColumn("dbo.TransportVehicleClearance", "ClearanceFromDate", c => c.DateTime());
            AlterColumn("dbo.TransportVehicleClearance", "TransportVehicleId", c => c.Int());
            CreateIndex("dbo.TransportVehicleClearance", "TransportVehicleId");
        }
    }
}
