/*
 * Up creates dbo.FormulaParameterMapping, a join table that links Formula rows to FormulaParameter
 * rows, and Down removes it together with its keys and indexes.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FormulaParameterMappingRelationTableAdded : DbMigration
    {
        public override void Up()
        {
            // The composite primary key allows each formula and parameter pair to appear only
            // once. Cascade delete removes a pair when either its Formula row or its
            // FormulaParameter row is deleted.
            CreateTable(
                "dbo.FormulaParameterMapping",
                c => new
                    {
                        FormulaId = c.Int(nullable: false),
                        FormulaParameterId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.FormulaId, t.FormulaParameterId })
                .ForeignKey("dbo.Formula", t => t.FormulaId, cascadeDelete: true)
                .ForeignKey("dbo.FormulaParameter", t => t.FormulaParameterId, cascadeDelete: true)
                .Index(t => t.FormulaId)
                .Index(t => t.FormulaParameterId);
        }
        
        public override void Down()
        {
            // Down drops the foreign keys first and the indexes next, so nothing depends on the
            // table when it is dropped.
            DropForeignKey("dbo.FormulaParameterMapping", "FormulaParameterId", "dbo.FormulaParameter");
            DropForeignKey("dbo.FormulaParameterMapping", "FormulaId", "dbo.Formula");
            DropIndex("dbo.FormulaParameterMapping", new[] { "FormulaParameterId" });
            DropIndex("dbo.FormulaParameterMapping", new[] { "FormulaId" });
            DropTable("dbo.FormulaParameterMapping");
        }
    }
}
