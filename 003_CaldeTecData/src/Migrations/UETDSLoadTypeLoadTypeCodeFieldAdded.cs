/*
 * Adds a required int LoadTypeCode column to dbo.UETDSLoadType; Down drops it along with any
 * stored codes.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class UETDSLoadTypeLoadTypeCodeFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UETDSLoadType", "LoadTypeCode", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.UETDSLoadType", "LoadTypeCode");
        }
    }
}
