/*
 * Adds GenderId to dbo.Driver as a nullable int, so existing driver rows need no value; Down drops
 * it again.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class DriverGenderIdNullableAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Driver", "GenderId", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Driver", "GenderId");
        }
    }
}
