/*
 * Entity Framework migration that adds a required PromotionAmount decimal column to dbo.Promotion
 * on upgrade and removes it on downgrade.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class PromotionFieldPromotionAmountAdded : DbMigration
    {
        public override void Up()
        {
            // Precision 18 and scale 2 allow sixteen digits before the point and two after.
            AddColumn("dbo.Promotion", "PromotionAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Promotion", "PromotionAmount");
        }
    }
}
