/*
 * Creates dbo.FuelUnitPrice, which holds a price per fuel provider and region along with an active
 * flag, an ordering value and audit columns. Up builds the table with an identity key and four
 * indexed foreign keys: two to dbo.User, one to dbo.FuelProvider and one to dbo.Region. Down
 * removes the keys, then the indexes, then the table.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FuelUnitPriceTableAdded : DbMigration
    {
        public override void Up()
        {
            // Only LastUpdatedDateTime is nullable, so each row must carry both user ids when it
            // is inserted. UnitPrice keeps two decimal places, so SQL Server stores 12.345 as
            // 12.35.
            CreateTable(
                "dbo.FuelUnitPrice",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CreatedByUserId = c.Int(nullable: false),
                        FuelProviderId = c.Int(nullable: false),
                        RegionId = c.Int(nullable: false),
                        UnitPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsActive = c.Boolean(nullable: false),
                        CreatedDateTime = c.DateTime(nullable: false),
                        LastUpdatedByUserId = c.Int(nullable: false),
                        LastUpdatedDateTime = c.DateTime(),
                        ItemOrder = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.FuelProvider", t => t.FuelProviderId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .ForeignKey("dbo.Region", t => t.RegionId)
                .Index(t => t.RegionId)
                .Index(t => t.FuelProviderId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
        }
        
        public override void Down()
        {
            // Down reverses Up: the constraints are dropped before the indexes and the table they
            // sit on.
            DropForeignKey("dbo.FuelUnitPrice", "RegionId", "dbo.Region");
            DropForeignKey("dbo.FuelUnitPrice", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.FuelUnitPrice", "FuelProviderId", "dbo.FuelProvider");
            DropForeignKey("dbo.FuelUnitPrice", "CreatedByUserId", "dbo.User");
            DropIndex("dbo.FuelUnitPrice", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.FuelUnitPrice", new[] { "CreatedByUserId" });
            DropIndex("dbo.FuelUnitPrice", new[] { "FuelProviderId" });
            DropIndex("dbo.FuelUnitPrice", new[] { "RegionId" });
            DropTable("dbo.FuelUnitPrice");
        }
    }
}
