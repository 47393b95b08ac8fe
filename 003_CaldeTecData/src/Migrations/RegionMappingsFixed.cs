/*
 * Defines an Entity Framework 6 code-first migration that adds the dbo.Region table with foreign
 * keys to City, Country, Town and User, and removes it again on rollback. The migrations framework
 * calls Up to apply it and Down to revert it, and the other partial half of the class supplies the
 * Id it is tracked under.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RegionMappingsFixed : DbMigration
    {
        /// <summary>
        /// Each referenced table must already exist when this runs, or creating its foreign key
        /// constraint fails.
        /// </summary>
        public override void Up()
        {
            // Latitude and Longitude are stored as strings with different maximum lengths, 100 and
            // 500, and DateModified is the only nullable date column.
            CreateTable(
                "dbo.Region",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CountryId = c.Int(nullable: false),
                        CityId = c.Int(nullable: false),
                        TownId = c.Int(nullable: false),
                        AddedByUserId = c.Int(nullable: false),
                        Latitude = c.String(maxLength: 100),
                        IsActive = c.Boolean(nullable: false),
                        MapRotation = c.String(maxLength: 50),
                        Zoom = c.String(maxLength: 50),
                        DateAdded = c.DateTime(nullable: false),
                        DateModified = c.DateTime(),
                        Longitude = c.String(maxLength: 500),
                        IsExportAllowed = c.Boolean(nullable: false),
                        IconFile = c.String(maxLength: 50),
                        KMLFile = c.String(maxLength: 50),
                        HexColorPrimary = c.String(maxLength: 50),
                        HexColorSecondary = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.City", t => t.CityId)
                .ForeignKey("dbo.Country", t => t.CountryId)
                .ForeignKey("dbo.Town", t => t.TownId)
                .ForeignKey("dbo.User", t => t.AddedByUserId)
                .Index(t => t.CountryId)
                .Index(t => t.CityId)
                .Index(t => t.TownId)
                .Index(t => t.AddedByUserId);
            
        }
        
        /// <summary>
        /// Undoes Up in reverse order: the four foreign keys, then their indexes, then the table,
        /// so any rows in dbo.Region are lost.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.Region", "AddedByUserId", "dbo.User");
            DropForeignKey("dbo.Region", "TownId", "dbo.Town");
            DropForeignKey("dbo.Region", "CountryId", "dbo.Country");
            DropForeignKey("dbo.Region", "CityId", "dbo.City");
            DropIndex("dbo.Region", new[] { "AddedByUserId" });
            DropIndex("dbo.Region", new[] { "TownId" });
            DropIndex("dbo.Region", new[] { "CityId" });
            DropIndex("dbo.Region", new[] { "CountryId" });
            DropTable("dbo.Region");
        }
    }
}
