/*
 * Adds a nullable UnNumber text column to TransportRequestDestinationMaterial on upgrade and drops
 * it on rollback.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportRequestDestinationMaterialUnNumberFieldAdded : DbMigration
    {
        public override void Up()
        {
            // The column accepts at most 10 characters.
            AddColumn("dbo.TransportRequestDestinationMaterial", "UnNumber", c => c.String(maxLength: 10));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportRequestDestinationMaterial", "UnNumber");
        }
    }
}
