/*
 * Adds DisplayOrder to FormulaMathOperator as a nullable int, which
 * FormulaMathOperatorDisplayOrderNotNullable then tightens to a required column.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FormulaMathOperatorDisplayOrderFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.FormulaMathOperator", "DisplayOrder", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.FormulaMathOperator", "DisplayOrder");
        }
    }
}
