/*
 * Adds a required IsDeleted flag to the current account, account status, transaction and
 * transaction type tables, and removes these four columns on rollback.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccountUpdate3AddIsDeletedColumn : DbMigration
    {
        public override void Up()
        {
            // The columns do not allow nulls and no default value is given here.
            AddColumn("dbo.CurrentAccount", "IsDeleted", c => c.Boolean(nullable: false));
            AddColumn("dbo.CurrentAccountStatus", "IsDeleted", c => c.Boolean(nullable: false));
            AddColumn("dbo.CurrentAccountTransaction", "IsDeleted", c => c.Boolean(nullable: false));
            AddColumn("dbo.CurrentAccountTransactionType", "IsDeleted", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // The columns are dropped in the reverse of the order they were added.
            DropColumn("dbo.CurrentAccountTransactionType", "IsDeleted");
            DropColumn("dbo.CurrentAccountTransaction", "IsDeleted");
            DropColumn("dbo.CurrentAccountStatus", "IsDeleted");
            DropColumn("dbo.CurrentAccount", "IsDeleted");
        }
    }
}
