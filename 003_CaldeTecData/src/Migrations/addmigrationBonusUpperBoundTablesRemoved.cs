/*
 * Replaces the dbo.BonusUpperBound table with one nullable PortionAmountUpperBound decimal on
 * dbo.BonusAmount. Up drops the foreign key and index on BonusAmount.BonusUpperBoundId but keeps
 * that column, and Down uses it to reconnect amounts to a recreated, empty table.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class addmigrationBonusUpperBoundTablesRemoved : DbMigration
    {
        public override void Up()
        {
            // The foreign key has to go before DropTable, because a table that a key still
            // references cannot be dropped. No old bound values are copied into the new column.
            DropForeignKey("dbo.BonusAmount", "BonusUpperBoundId", "dbo.BonusUpperBound");
            DropIndex("dbo.BonusAmount", new[] { "BonusUpperBoundId" });
            DropTable("dbo.BonusUpperBound");
            AddColumn("dbo.BonusAmount", "PortionAmountUpperBound", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            // Reverses Up: the table comes back as it was created, with its own index and key;
            // the bounds it held are not restored, so amounts lose the ids that pointed at them.
            CreateTable(
                "dbo.BonusUpperBound",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UpperBound = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Name = c.String(nullable: false, maxLength: 200),
                        Description = c.String(maxLength: 500),
                        ExpireDate = c.DateTime(),
                        IsActive = c.Boolean(nullable: false),
                        CreatedUserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedUserId)
                .Index(t => t.CreatedUserId);
            
            DropColumn("dbo.BonusAmount", "PortionAmountUpperBound");
            // The recreated table has no rows, so any id left in BonusUpperBoundId would make
            // AddForeignKey fail. Clearing the ids first lets the key be added.
            Sql("UPDATE dbo.BonusAmount SET BonusUpperBoundId = NULL");
            CreateIndex("dbo.BonusAmount", "BonusUpperBoundId");
            AddForeignKey("dbo.BonusAmount", "BonusUpperBoundId", "dbo.BonusUpperBound", "Id");
        }
    }
}
