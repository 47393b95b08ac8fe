/*
 * Creates the PromotionType lookup table with an identity key, a required title and audit columns
 * that point at User through two indexed foreign keys. Its migration Id sorts before the one that
 * adds Promotion.PromotionTypeId, so this table already exists when that key is created.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PromotionTypeTableAdded : DbMigration
    {
        public override void Up()
        {
            // LastUpdatedOn and LastUpdatedByUserId are nullable, so a row that was never edited
            // can leave both empty, while the creation pair is required.
            CreateTable(
                "dbo.PromotionType",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false, maxLength: 50),
                        IsActive = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        CreadtedByUserId = c.Int(nullable: false),
                        LastUpdatedOn = c.DateTime(),
                        LastUpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreadtedByUserId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .Index(t => t.CreadtedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
        }
        
        public override void Down()
        {
            // Both User foreign keys and their indexes are removed before the table, reversing the
            // order in which Up creates them.
            DropForeignKey("dbo.PromotionType", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.PromotionType", "CreadtedByUserId", "dbo.User");
            DropIndex("dbo.PromotionType", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.PromotionType", new[] { "CreadtedByUserId" });
            DropTable("dbo.PromotionType");
        }
    }
}
