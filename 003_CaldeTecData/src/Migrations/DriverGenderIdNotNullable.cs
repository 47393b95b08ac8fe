/*
 * Makes dbo.Driver.GenderId required and drops the Gender text column; Down restores the schema
 * but not the dropped values.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class DriverGenderIdNotNullable : DbMigration
    {
        public override void Up()
        {
            // Fails if any existing driver row still has a null GenderId.
            AlterColumn("dbo.Driver", "GenderId", c => c.Int(nullable: false));
            DropColumn("dbo.Driver", "Gender");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Driver", "Gender", c => c.String(maxLength: 5));
            AlterColumn("dbo.Driver", "GenderId", c => c.Int());
        }
    }
}
