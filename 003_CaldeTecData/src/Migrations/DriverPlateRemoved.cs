/*
 * Drops the Plate column from dbo.Driver; Down re-adds it.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class DriverPlateRemoved : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Driver", "Plate");
        }
        
        public override void Down()
        {
            // Restored as nullable, so rows come back without their old plate values.
            AddColumn("dbo.Driver", "Plate", c => c.String(maxLength: 20));
        }
    }
}
