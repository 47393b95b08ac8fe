/*
 * Adds a required UetdsCode column of at most 20 characters to dbo.LoadingType, and Down drops it
 * again so the migration can be reverted.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LoadingTypeUetdsCodeFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.LoadingType", "UetdsCode", c => c.String(nullable: false, maxLength: 20));
        }
        
        public override void Down()
        {
            DropColumn("dbo.LoadingType", "UetdsCode");
        }
    }
}
