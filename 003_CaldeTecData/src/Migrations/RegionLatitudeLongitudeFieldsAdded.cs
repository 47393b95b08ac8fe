/*
 * Adds Latitude and Longitude to the Region table as nullable text of at most 50 characters. Down
 * is empty, so reverting leaves both columns.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RegionLatitudeLongitudeFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Region", "Latitude", c => c.String(maxLength: 50));
            AddColumn("dbo.Region", "Longitude", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
        }
    }
}
