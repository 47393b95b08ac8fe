/*
 * Adds a nullable StandardPrice decimal column to TransportRequestDestinationMaterial and removes
 * it again on rollback.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportRequestDestinationMaterialStandardPriceFieldAdded : DbMigration
    {
        public override void Up()
        {
            // Precision 18 with scale 2 allows two decimal places and at most 16 digits before the
            // point.
            AddColumn("dbo.TransportRequestDestinationMaterial", "StandardPrice", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportRequestDestinationMaterial", "StandardPrice");
        }
    }
}
