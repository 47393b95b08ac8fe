/*
 * Adds an optional integer ContractorKm column to TransportOrder; Down drops it, and any values
 * stored in it are lost.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace CaldeTec.Data.Migrations
{
public  partial class TransportOrderContractorKmFieldAdded : DbMigration,IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.TransportOrder", "ContractorKm", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportOrder", "ContractorKm");
        }
    }
}
