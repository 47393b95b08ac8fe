/*
 * Entity Framework migration that adds a required PaidAmount decimal column to
 * dbo.TransportDestinationPaidRoad and drops it again on downgrade.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportDestinationPaidRoadPaidAmountFieldAdded : DbMigration
    {
        public override void Up()
        {
            // With precision 18 and scale 2, a value like 1234.5 is stored as 1234.50.
            AddColumn("dbo.TransportDestinationPaidRoad", "PaidAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportDestinationPaidRoad", "PaidAmount");
        }
    }
}
