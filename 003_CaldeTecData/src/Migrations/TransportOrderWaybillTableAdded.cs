/*
 * Creates the transport order waybill table. Each row links a waybill of a given type and number
 * to a transport order and a transport order vehicle, with an optional start and end sequence.
 * Each row also carries a soft-delete flag and audit columns for who created and last updated it.
 * Down undoes Up by removing the constraints, then the indexes, then the table.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportOrderWaybillTableAdded : DbMigration
    {
        public override void Up()
        {
            // Id is an identity key. StartSequence, EndSequence and the last-update pair are
            // nullable, so a new row needs only its keys, type, number, delete flag and creation
            // audit values. Each of the five foreign key columns gets its own index.
            CreateTable(
                "dbo.TransportOrderWaybill",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportOrderId = c.Int(nullable: false),
                        TransportOrderVehicleId = c.Int(nullable: false),
                        WaybillTypeId = c.Int(nullable: false),
                        WaybillNumber = c.Int(nullable: false),
                        StartSequence = c.Int(),
                        EndSequence = c.Int(),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedOnDate = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        LastUpdatedOnDate = c.DateTime(),
                        LastUpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .ForeignKey("dbo.TransportOrder", t => t.TransportOrderId)
                .ForeignKey("dbo.TransportOrderVehicle", t => t.TransportOrderVehicleId)
                .ForeignKey("dbo.WaybillType", t => t.WaybillTypeId)
                .Index(t => t.TransportOrderId)
                .Index(t => t.TransportOrderVehicleId)
                .Index(t => t.WaybillTypeId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
        }
        
        public override void Down()
        {
            // The foreign keys are dropped in the reverse of the order Up declared them, so the
            // two user keys, which Up declared first, go last.
            DropForeignKey("dbo.TransportOrderWaybill", "WaybillTypeId", "dbo.WaybillType");
            DropForeignKey("dbo.TransportOrderWaybill", "TransportOrderVehicleId", "dbo.TransportOrderVehicle");
            DropForeignKey("dbo.TransportOrderWaybill", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.TransportOrderWaybill", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportOrderWaybill", "CreatedByUserId", "dbo.User");
            DropIndex("dbo.TransportOrderWaybill", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportOrderWaybill", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportOrderWaybill", new[] { "WaybillTypeId" });
            DropIndex("dbo.TransportOrderWaybill", new[] { "TransportOrderVehicleId" });
            DropIndex("dbo.TransportOrderWaybill", new[] { "TransportOrderId" });
            // Dropping the table deletes every stored waybill row, and running Up again recreates
            // the table empty.
            DropTable("dbo.TransportOrderWaybill");
        }
    }
}
