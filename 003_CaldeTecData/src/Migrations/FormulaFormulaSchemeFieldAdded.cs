/*
 * Adds a required FormulaScheme text column to Formula; Down drops it along with any values stored
 * in it.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FormulaFormulaSchemeFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Formula", "FormulaScheme", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Formula", "FormulaScheme");
        }
    }
}
