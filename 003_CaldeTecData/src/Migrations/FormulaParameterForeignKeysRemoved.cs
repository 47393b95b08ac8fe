/*
 * Replaces FormulaParameter's fixed filter columns and its stored-procedure name with a SQL
 * function name and a list of that function's parameter names. The fixed filters are a date range
 * plus region, destination and vehicle keys, along with their foreign keys and indexes. Up removes
 * them in dependency order: constraints first, then indexes, then columns. Down rebuilds the
 * removed columns first and then their indexes and keys, but it does not bring back data held in
 * the dropped columns.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FormulaParameterForeignKeysRemoved : DbMigration
    {
        public override void Up()
        {
            // Foreign keys go before indexes and columns because SQL Server refuses to drop a
            // column that a constraint or index still references.
            DropForeignKey("dbo.FormulaParameter", "RegionId", "dbo.Region");
            DropForeignKey("dbo.FormulaParameter", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.FormulaParameter", "TransportVehicleId", "dbo.TransportVehicle");
            DropIndex("dbo.FormulaParameter", new[] { "TransportVehicleId" });
            DropIndex("dbo.FormulaParameter", new[] { "RegionId" });
            DropIndex("dbo.FormulaParameter", new[] { "TransportDestinationId" });
            // Both new columns are required strings of at most 500 characters, the same size as
            // the StoredProcedureName column they replace.
            AddColumn("dbo.FormulaParameter", "SqlFunctionName", c => c.String(nullable: false, maxLength: 500));
            AddColumn("dbo.FormulaParameter", "SqlFunctionParameterNames", c => c.String(nullable: false, maxLength: 500));
            DropColumn("dbo.FormulaParameter", "StoredProcedureName");
            DropColumn("dbo.FormulaParameter", "FromDate");
            DropColumn("dbo.FormulaParameter", "ToDate");
            DropColumn("dbo.FormulaParameter", "TransportVehicleId");
            DropColumn("dbo.FormulaParameter", "RegionId");
            DropColumn("dbo.FormulaParameter", "TransportDestinationId");
        }
        
        public override void Down()
        {
            // The columns must exist before the CreateIndex and AddForeignKey calls below can
            // refer to them, so they are added first.
            AddColumn("dbo.FormulaParameter", "TransportDestinationId", c => c.Int(nullable: false));
            AddColumn("dbo.FormulaParameter", "RegionId", c => c.Int(nullable: false));
            AddColumn("dbo.FormulaParameter", "TransportVehicleId", c => c.Int(nullable: false));
            AddColumn("dbo.FormulaParameter", "ToDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.FormulaParameter", "FromDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.FormulaParameter", "StoredProcedureName", c => c.String(nullable: false, maxLength: 500));
            DropColumn("dbo.FormulaParameter", "SqlFunctionParameterNames");
            DropColumn("dbo.FormulaParameter", "SqlFunctionName");
            CreateIndex("dbo.FormulaParameter", "TransportDestinationId");
            CreateIndex("dbo.FormulaParameter", "RegionId");
            CreateIndex("dbo.FormulaParameter", "TransportVehicleId");
            // Each key points at the Id column of its referenced table, matching the keys dropped
            // at the start of Up.
            AddForeignKey("dbo.FormulaParameter", "TransportVehicleId", "dbo.TransportVehicle", "Id");
            AddForeignKey("dbo.FormulaParameter", "TransportDestinationId", "dbo.TransportDestination", "Id");
            AddForeignKey("dbo.FormulaParameter", "RegionId", "dbo.Region", "Id");
        }
    }
}
