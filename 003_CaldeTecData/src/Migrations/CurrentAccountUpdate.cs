/*
 * Renames the account's status column to StatusId and renames its index to the matching
 * IX_StatusId.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccountUpdate : DbMigration
    {
        public override void Up()
        {
            RenameColumn("dbo.CurrentAccount", "CurrentAccountStatusId", "StatusId");
            RenameIndex(table: "dbo.CurrentAccount", name: "IX_CurrentAccountStatusId", newName: "IX_StatusId");
        }
        
        public override void Down()
        {
            // Down runs the two steps of Up in reverse order, restoring the names that
            // CurrentAccountStatus created.
            RenameIndex(table: "dbo.CurrentAccount", name: "IX_StatusId", newName: "IX_CurrentAccountStatusId");
            RenameColumn("dbo.CurrentAccount", "StatusId", "CurrentAccountStatusId");
        }
    }
}
