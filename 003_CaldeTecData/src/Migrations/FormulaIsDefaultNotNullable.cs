#pragma warning disable CS1591

namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class FormulaIsDefaultNotNullable : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Formula", "IsDefault", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Formula", "IsDefault", c => c.Boolean());
        }
    }
}
