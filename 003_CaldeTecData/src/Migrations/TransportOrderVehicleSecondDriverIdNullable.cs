#pragma warning disable CS1591

namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportOrderVehicleSecondDriverIdNullable : DbMigration
    {
        public override void Up()
        {
            DropIndex("dbo.TransportOrderVehicle", new[] { "SecondDriverUserId" });
            AlterColumn("dbo.TransportOrderVehicle", "SecondDriverUserId", c => c.Int());
            CreateIndex("dbo.TransportOrderVehicle", "SecondDriverUserId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.TransportOrderVehicle", new[] { "SecondDriverUserId" });
            AlterColumn("dbo.TransportOrderVehicle", "SecondDriverUserId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportOrderVehicle", "SecondDriverUserId");
        }
    }
}
