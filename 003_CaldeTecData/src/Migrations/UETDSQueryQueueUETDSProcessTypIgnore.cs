/*
 * Removes the UETDSProcessType column from dbo.UETDSQueryQueue, and on downgrade restores it as a
 * non-nullable integer column.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class UETDSQueryQueueUETDSProcessTypIgnore : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.UETDSQueryQueue", "UETDSProcessType");
        }
        
        public override void Down()
        {
            // The restored column gets none of the values that were dropped.
            AddColumn("dbo.UETDSQueryQueue", "UETDSProcessType", c => c.Int(nullable: false));
        }
    }
}
