/*
 * Makes FormulaMathOperator.DisplayOrder required, and Down makes it nullable again.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FormulaMathOperatorDisplayOrderNotNullable : DbMigration
    {
        public override void Up()
        {
            // This fails if any existing row still holds null in DisplayOrder, because the column
            // was first added as nullable.
            AlterColumn("dbo.FormulaMathOperator", "DisplayOrder", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.FormulaMathOperator", "DisplayOrder", c => c.Int());
        }
    }
}
