namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class addmigrationBonusUpperBoundTablesRemoved : DbMigration
    {
        public override void Up()
        {
            // The constraint goes first, because SQL Server will not drop a table that a foreign
            // key still references.
            DropForeignKey("dbo.BonusAmount", "BonusUpperBoundId", "dbo.BonusUpperBound");
            DropIndex("dbo.BonusAmount", new[] { "BonusUpperBoundId" });
            DropTable("dbo.BonusUpperBound");
            // Nullable, and old bounds are not copied, so existing amounts start with none.
            AddColumn("dbo.BonusAmount", "PortionAmountUpperBound", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.BonusAmount", "BonusUpperBoundId", "dbo.BonusUpperBound");
            DropIndex("dbo.BonusAmount", new[] { "BonusUpperBoundId" });
            DropTable("dbo.BonusUpperBound");
        }
    }
}
