/*
 * Creates the tables for current-account transactions and their types, and removes them again on
 * rollback. Up builds the transaction table, which points to a user, a current account and a
 * transaction type, and then builds the type table, which points only to a user. Down first
 * removes every foreign key and index these tables carry and only then drops both tables.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccountTransactionType : DbMigration
    {
        /// <summary>
        /// Every foreign key column gets its own index, and each migration column matches a
        /// property of the entity model.
        /// </summary>
        public override void Up()
        {
            // Amounts are stored with precision 18 and scale 2, so 1234.5 is stored as 1234.50,
            // with at most 16 digits before the point. None of the three foreign keys here
            // cascades.
            CreateTable(
                "dbo.CurrentAccountTransaction",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CurrentAccountId = c.Int(nullable: false),
                        Description = c.String(maxLength: 300),
                        DebitAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TypeId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(),
                        CreatedUserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedUserId)
                .ForeignKey("dbo.CurrentAccount", t => t.CurrentAccountId)
                .ForeignKey("dbo.CurrentAccountTransactionType", t => t.TypeId)
                .Index(t => t.CurrentAccountId)
                .Index(t => t.TypeId)
                .Index(t => t.CreatedUserId);
            
            // Here the user key does cascade, so deleting a user also deletes the transaction
            // types that user created.
            CreateTable(
                "dbo.CurrentAccountTransactionType",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 50),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(),
                        CreatedUserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedUserId, cascadeDelete: true)
                .Index(t => t.CreatedUserId);
            
        }

        public override void Down()
        {
            // All foreign keys are dropped before any table, so neither table is still referenced
            // when it is dropped.
            DropForeignKey("dbo.CurrentAccountTransaction", "TypeId", "dbo.CurrentAccountTransactionType");
            DropForeignKey("dbo.CurrentAccountTransactionType", "CreatedUserId", "dbo.User");
            DropForeignKey("dbo.CurrentAccountTransaction", "CurrentAccountId", "dbo.CurrentAccount");
            DropForeignKey("dbo.CurrentAccountTransaction", "CreatedUserId", "dbo.User");
            DropIndex("dbo.CurrentAccountTransactionType", new[] { "CreatedUserId" });
            DropIndex("dbo.CurrentAccountTransaction", new[] { "CreatedUserId" });
            DropIndex("dbo.CurrentAccountTransaction", new[] { "TypeId" });
            DropIndex("dbo.CurrentAccountTransaction", new[] { "CurrentAccountId" });
            // The type table can go first because the transaction table's key to it was dropped
            // above.
            DropTable("dbo.CurrentAccountTransactionType");
            DropTable("dbo.CurrentAccountTransaction");
        }
    }
}
