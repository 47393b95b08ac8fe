/*
 * Adds the status lookup table and links each current account to one status; Up builds the table,
 * then the account column, its index and its key, and Down undoes these in reverse.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccountStatus : DbMigration
    {
        public override void Up()
        {
            // Unlike the keys on the account table, this one cascades, so deleting a user removes
            // the statuses they created, unless an account still points at one of them.
            CreateTable(
                "dbo.CurrentAccountStatus",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Definition = c.String(nullable: false, maxLength: 50),
                        CreatedUserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        UpdateDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedUserId, cascadeDelete: true)
                .Index(t => t.CreatedUserId);
            
            // The column must exist before its index and key, and the key only after the status
            // table. The next migration renames it to StatusId.
            AddColumn("dbo.CurrentAccount", "CurrentAccountStatusId", c => c.Int(nullable: false));
            CreateIndex("dbo.CurrentAccount", "CurrentAccountStatusId");
            // This key does not cascade, so a status that any account still uses cannot be
            // deleted.
            AddForeignKey("dbo.CurrentAccount", "CurrentAccountStatusId", "dbo.CurrentAccountStatus", "Id");
        }
        
        public override void Down()
        {
            // The keys go first, because the column cannot be dropped while its key exists, nor
            // the status table while a key still references it.
            DropForeignKey("dbo.CurrentAccount", "CurrentAccountStatusId", "dbo.CurrentAccountStatus");
            DropForeignKey("dbo.CurrentAccountStatus", "CreatedUserId", "dbo.User");
            DropIndex("dbo.CurrentAccountStatus", new[] { "CreatedUserId" });
            DropIndex("dbo.CurrentAccount", new[] { "CurrentAccountStatusId" });
            DropColumn("dbo.CurrentAccount", "CurrentAccountStatusId");
            DropTable("dbo.CurrentAccountStatus");
        }
    }
}
