/*
 * Adds optional code columns of up to 20 characters to dbo.Town and dbo.UnitOfMeasure, and narrows
 * dbo.City.CityCode to the same limit.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UoMTownCodeFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Town", "TownCode", c => c.String(maxLength: 20));
            AddColumn("dbo.UnitOfMeasure", "MeasureCode", c => c.String(maxLength: 20));
            // Any existing CityCode value must fit within 20 characters before this step runs.
            AlterColumn("dbo.City", "CityCode", c => c.String(maxLength: 20));
        }
        
        public override void Down()
        {
            // Down restores an unbounded length for CityCode before dropping the two new columns.
            AlterColumn("dbo.City", "CityCode", c => c.String());
            DropColumn("dbo.UnitOfMeasure", "MeasureCode");
            DropColumn("dbo.Town", "TownCode");
        }
    }
}
