namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class CurrentAccountEmailFieldUpdateNullable : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.CurrentAccount", "Email", c => c.String(maxLength: 100));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.CurrentAccount", "Email", c => c.String(nullable: false, maxLength: 100));
        }
    }
}
