/*
 * Entity Framework migration that creates the dbo.Driver table, linked to dbo.User, and removes it
 * again on rollback; Up and Down are run by the migrations runner, with Down undoing Up in reverse
 * order.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DriverTableAdded : DbMigration
    {
        public override void Up()
        {
            // Only Id, UserId and JourneyWorkingStartDateUtc are non-nullable; all other columns
            // accept null, and Plate is limited to 5 characters. UserId and Plate each get a
            // non-unique index.
            CreateTable(
                "dbo.Driver",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        Plate = c.String(maxLength: 5),
                        LicenseIssueDateUtc = c.DateTime(),
                        LicenseNumber = c.String(maxLength: 20),
                        LicenseClass = c.String(maxLength: 10),
                        LicenseRestrictions1 = c.String(maxLength: 10),
                        LicenseRestrictions2 = c.String(maxLength: 10),
                        LicenseRestrictions3 = c.String(maxLength: 10),
                        LicenseExpirationDateUtc = c.DateTime(),
                        JourneyStartDateUtc = c.DateTime(),
                        JourneyEndDateUtc = c.DateTime(),
                        JourneyWorkingStartDateUtc = c.DateTime(nullable: false),
                        JourneyWorkingEndDateUtc = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.UserId)
                .Index(t => t.UserId)
                .Index(t => t.Plate);
            
        }
        
        public override void Down()
        {
            // Reverses Up step by step: the foreign key to dbo.User first, then both indexes, then
            // the table itself.
            DropForeignKey("dbo.Driver", "UserId", "dbo.User");
            DropIndex("dbo.Driver", new[] { "UserId" });
            DropIndex("dbo.Driver", new[] { "Plate" });
            DropTable("dbo.Driver");
        }
    }
}
