namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class ExpenseTypeIsAccountTransactionFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ExpenseType", "IsAccountTransaction", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ExpenseType", "IsAccountTransaction");
        }
    }
}
