/*
 * Makes TransportVehicleWage.TransportVehicleTypeId optional, and Down makes it required again.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleWageTransportVehicleTypeIdNullable : DbMigration
    {
        public override void Up()
        {
            // The index is dropped before AlterColumn and rebuilt after, since SQL Server refuses
            // to alter an indexed column.
            DropIndex("dbo.TransportVehicleWage", new[] { "TransportVehicleTypeId" });
            AlterColumn("dbo.TransportVehicleWage", "TransportVehicleTypeId", c => c.Int());
            CreateIndex("dbo.TransportVehicleWage", "TransportVehicleTypeId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.TransportVehicleWage", new[] { "TransportVehicleTypeId" });
            // This fails if any wage row holds a null type id.
            AlterColumn("dbo.TransportVehicleWage", "TransportVehicleTypeId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportVehicleWage", "TransportVehicleTypeId");
        }
    }
}
