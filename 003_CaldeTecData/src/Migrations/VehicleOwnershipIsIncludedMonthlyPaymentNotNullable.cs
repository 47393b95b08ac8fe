/*
 * Makes VehicleOwnership.IsIncludedMonthlyPayment non-nullable with false as its default; the
 * TransportVehicleOwnershipType edits migration added it as nullable. Down makes the column
 * nullable again.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VehicleOwnershipIsIncludedMonthlyPaymentNotNullable : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.VehicleOwnership", "IsIncludedMonthlyPayment", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.VehicleOwnership", "IsIncludedMonthlyPayment", c => c.Boolean());
        }
    }
}
