/*
 * Creates and removes a join table that pairs Formula rows with FormulaParameter rows. Up builds
 * it with a composite key, two cascading foreign keys and an index on each column. Down undoes
 * those steps in reverse.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FormulaParameterMappingRelationAdded : DbMigration
    {
        public override void Up()
        {
            // The composite key lets each formula-parameter pair appear once. With cascadeDelete,
            // deleting either the formula or the parameter removes the pair.
            CreateTable(
                "dbo.FormulaParameterMapping",
                c => new
                    {
                        Formula_Id = c.Int(nullable: false),
                        FormulaParameter_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Formula_Id, t.FormulaParameter_Id })
                .ForeignKey("dbo.Formula", t => t.Formula_Id, cascadeDelete: true)
                .ForeignKey("dbo.FormulaParameter", t => t.FormulaParameter_Id, cascadeDelete: true)
                .Index(t => t.Formula_Id)
                .Index(t => t.FormulaParameter_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.FormulaParameterMapping", "FormulaParameter_Id", "dbo.FormulaParameter");
            DropForeignKey("dbo.FormulaParameterMapping", "Formula_Id", "dbo.Formula");
            DropIndex("dbo.FormulaParameterMapping", new[] { "FormulaParameter_Id" });
            DropIndex("dbo.FormulaParameterMapping", new[] { "Formula_Id" });
            DropTable("dbo.FormulaParameterMapping");
        }
    }
}
