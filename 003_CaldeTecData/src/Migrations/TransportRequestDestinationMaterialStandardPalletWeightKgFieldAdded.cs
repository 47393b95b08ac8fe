/*
 * Adds a nullable StandardPalletWeightKg decimal column to TransportRequestDestinationMaterial and
 * drops it on rollback.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportRequestDestinationMaterialStandardPalletWeightKgFieldAdded : DbMigration
    {
        public override void Up()
        {
            // Scale 2 keeps two decimal places, so 1250.5 kg is stored as 1250.50.
            AddColumn("dbo.TransportRequestDestinationMaterial", "StandardPalletWeightKg", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportRequestDestinationMaterial", "StandardPalletWeightKg");
        }
    }
}
