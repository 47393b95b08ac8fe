/*
 * Makes four Promotion reference columns optional and adds an optional PromotionTypeId that links
 * to PromotionType. Up frees each column from its index and the Region foreign key, changes the
 * column, then rebuilds them. Down runs the same steps backward.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PromotionFieldPromotionTypeIdAdded : DbMigration
    {
        public override void Up()
        {
            // The Region foreign key and the indexes go first because SQL Server will not alter a
            // column that an index or constraint depends on.
            DropForeignKey("dbo.Promotion", "RegionId", "dbo.Region");
            DropIndex("dbo.Promotion", new[] { "RegionId" });
            DropIndex("dbo.Promotion", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.Promotion", new[] { "MaterialProductGroupId" });
            DropIndex("dbo.Promotion", new[] { "TransportVehicleId" });
            AddColumn("dbo.Promotion", "PromotionTypeId", c => c.Int(nullable: true));
            AlterColumn("dbo.Promotion", "RegionId", c => c.Int());
            AlterColumn("dbo.Promotion", "TransportVehicleTypeId", c => c.Int());
            AlterColumn("dbo.Promotion", "MaterialProductGroupId", c => c.Int());
            AlterColumn("dbo.Promotion", "TransportVehicleId", c => c.Int());
            CreateIndex("dbo.Promotion", "PromotionTypeId");
            CreateIndex("dbo.Promotion", "RegionId");
            CreateIndex("dbo.Promotion", "TransportVehicleTypeId");
            CreateIndex("dbo.Promotion", "MaterialProductGroupId");
            CreateIndex("dbo.Promotion", "TransportVehicleId");
            // Deleting a PromotionType row cascades to its promotions, but the Region key on the
            // next line is recreated without cascade delete.
            AddForeignKey("dbo.Promotion", "PromotionTypeId", "dbo.PromotionType", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Promotion", "RegionId", "dbo.Region", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Promotion", "RegionId", "dbo.Region");
            DropForeignKey("dbo.Promotion", "PromotionTypeId", "dbo.PromotionType");
            DropIndex("dbo.Promotion", new[] { "TransportVehicleId" });
            DropIndex("dbo.Promotion", new[] { "MaterialProductGroupId" });
            DropIndex("dbo.Promotion", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.Promotion", new[] { "RegionId" });
            DropIndex("dbo.Promotion", new[] { "PromotionTypeId" });
            // Making these columns non-nullable again fails if any promotion holds a null in them,
            // so such rows need values before Down runs.
            AlterColumn("dbo.Promotion", "TransportVehicleId", c => c.Int(nullable: false));
            AlterColumn("dbo.Promotion", "MaterialProductGroupId", c => c.Int(nullable: false));
            AlterColumn("dbo.Promotion", "TransportVehicleTypeId", c => c.Int(nullable: false));
            AlterColumn("dbo.Promotion", "RegionId", c => c.Int(nullable: false));
            // The PromotionTypeId foreign key and index are dropped above, before the column
            // itself, because both depend on it.
            DropColumn("dbo.Promotion", "PromotionTypeId");
            CreateIndex("dbo.Promotion", "TransportVehicleId");
            CreateIndex("dbo.Promotion", "MaterialProductGroupId");
            CreateIndex("dbo.Promotion", "TransportVehicleTypeId");
            CreateIndex("dbo.Promotion", "RegionId");
            // Down restores the Region key with cascade delete, unlike the key that Up leaves in
            // place.
            AddForeignKey("dbo.Promotion", "RegionId", "dbo.Region", "Id", cascadeDelete: true);
        }
    }
}
