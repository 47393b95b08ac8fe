/*
 * Drops the join table keyed by FormulaId and FormulaParameterId. Its Id sorts before that of
 * FormulaParameterMappingRelationAdded, so this runs first, and that migration then recreates the
 * table with Formula_Id and FormulaParameter_Id columns.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FormulaParameterMappingRelationTableRemoved : DbMigration
    {
        public override void Up()
        {
            // The foreign keys go first, then their indexes, then the table, which is the reverse
            // of how Down builds them.
            DropForeignKey("dbo.FormulaParameterMapping", "FormulaId", "dbo.Formula");
            DropForeignKey("dbo.FormulaParameterMapping", "FormulaParameterId", "dbo.FormulaParameter");
            DropIndex("dbo.FormulaParameterMapping", new[] { "FormulaId" });
            DropIndex("dbo.FormulaParameterMapping", new[] { "FormulaParameterId" });
            DropTable("dbo.FormulaParameterMapping");
        }
        
        public override void Down()
        {
            // Only the columns and the key are created here. The indexes and the cascading foreign
            // keys to each parent's Id are added by the separate calls that follow.
            CreateTable(
                "dbo.FormulaParameterMapping",
                c => new
                    {
                        FormulaId = c.Int(nullable: false),
                        FormulaParameterId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.FormulaId, t.FormulaParameterId });
            
            CreateIndex("dbo.FormulaParameterMapping", "FormulaParameterId");
            CreateIndex("dbo.FormulaParameterMapping", "FormulaId");
            AddForeignKey("dbo.FormulaParameterMapping", "FormulaParameterId", "dbo.FormulaParameter", "Id", cascadeDelete: true);
            AddForeignKey("dbo.FormulaParameterMapping", "FormulaId", "dbo.Formula", "Id", cascadeDelete: true);
        }
    }
}
