/*
 * Splits the address columns of dbo.CurrentAccount from one postal code, town and city set into
 * two numbered sets. Up adds the ten new columns before it drops the five old ones. No statement
 * copies values between old and new columns, so existing postal code, town and city data does not
 * reach the new columns, and Down restores the originals empty.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccoutPostalCode2Town2CodeTown2NameCity2CodeCity2NameFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CurrentAccount", "PostalCode1", c => c.String(maxLength: 100));
            // Town1Code and City1Code are non-nullable, so the default of 0 is what fills them on
            // existing rows.
            AddColumn("dbo.CurrentAccount", "Town1Code", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.CurrentAccount", "Town1Name", c => c.String(maxLength: 100));
            AddColumn("dbo.CurrentAccount", "City1Code", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.CurrentAccount", "City1Name", c => c.String(maxLength: 100));
            AddColumn("dbo.CurrentAccount", "PostalCode2", c => c.String(maxLength: 100));
            // Unlike the first set, Town2Code and City2Code allow null.
            AddColumn("dbo.CurrentAccount", "Town2Code", c => c.Int(defaultValue: 0));
            AddColumn("dbo.CurrentAccount", "Town2Name", c => c.String(maxLength: 100));
            AddColumn("dbo.CurrentAccount", "City2Code", c => c.Int(defaultValue: 0));
            AddColumn("dbo.CurrentAccount", "City2Name", c => c.String(maxLength: 100));
            DropColumn("dbo.CurrentAccount", "PostalCode");
            DropColumn("dbo.CurrentAccount", "TownCode");
            DropColumn("dbo.CurrentAccount", "TownName");
            DropColumn("dbo.CurrentAccount", "CityCode");
            DropColumn("dbo.CurrentAccount", "CityName");
        }
        
        /// <summary>
        /// Re-adds the five single-set columns, then drops the ten numbered ones, reversing Up.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.CurrentAccount", "CityName", c => c.String(maxLength: 100));
            AddColumn("dbo.CurrentAccount", "CityCode", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.CurrentAccount", "TownName", c => c.String(maxLength: 100));
            AddColumn("dbo.CurrentAccount", "TownCode", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.CurrentAccount", "PostalCode", c => c.String(maxLength: 100));
            DropColumn("dbo.CurrentAccount", "City2Name");
            DropColumn("dbo.CurrentAccount", "City2Code");
            DropColumn("dbo.CurrentAccount", "Town2Name");
            DropColumn("dbo.CurrentAccount", "Town2Code");
            DropColumn("dbo.CurrentAccount", "PostalCode2");
            DropColumn("dbo.CurrentAccount", "City1Name");
            DropColumn("dbo.CurrentAccount", "City1Code");
            DropColumn("dbo.CurrentAccount", "Town1Name");
            DropColumn("dbo.CurrentAccount", "Town1Code");
            DropColumn("dbo.CurrentAccount", "PostalCode1");
        }
    }
}
