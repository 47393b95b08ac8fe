/*
 * Adds an optional Description text column to FormulaParameter; Down drops it and loses any
 * descriptions stored there.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FormulaParameterDescriptionFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.FormulaParameter", "Description", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.FormulaParameter", "Description");
        }
    }
}
