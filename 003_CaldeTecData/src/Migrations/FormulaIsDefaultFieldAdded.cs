#pragma warning disable CS1591

namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class FormulaIsDefaultFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Formula", "IsDefault", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Formula", "IsDefault");
        }
    }
}
