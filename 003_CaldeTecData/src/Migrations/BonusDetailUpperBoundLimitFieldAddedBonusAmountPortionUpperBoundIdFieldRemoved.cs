/*
 * Replaces the BonusAmount link to dbo.BonusUpperBound with a nullable integer UpperBoundLimit
 * column on BonusDetail; Down is empty.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class BonusDetailUpperBoundLimitFieldAddedBonusAmountPortionUpperBoundIdFieldRemoved : DbMigration
    {
        public override void Up()
        {
            // Constraints and indexes go before BonusUpperBoundId is dropped, as the database
            // refuses to drop a column they still use.
            DropForeignKey("dbo.BonusUpperBound", "CreatedUserId", "dbo.User");
            DropForeignKey("dbo.BonusAmount", "BonusUpperBoundId", "dbo.BonusUpperBound");
            DropIndex("dbo.BonusAmount", new[] { "BonusUpperBoundId" });
            DropIndex("dbo.BonusUpperBound", new[] { "CreatedUserId" });
            AddColumn("dbo.BonusDetail", "UpperBoundLimit", c => c.Int());
            DropColumn("dbo.BonusAmount", "BonusUpperBoundId");
        }
        
        public override void Down()
        {
        }
    }
}
