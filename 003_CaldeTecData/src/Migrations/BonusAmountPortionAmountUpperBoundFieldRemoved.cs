/*
 * Drops PortionAmountUpperBound from dbo.BonusAmount; the empty Down means rollback leaves the
 * column and its data gone.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class BonusAmountPortionAmountUpperBoundFieldRemoved : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.BonusAmount", "PortionAmountUpperBound");
        }
        
        public override void Down()
        {
        }
    }
}
