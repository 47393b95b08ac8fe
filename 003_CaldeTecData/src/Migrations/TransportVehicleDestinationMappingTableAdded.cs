/*
 * Migration creating a join table that records which transport vehicles are linked to which
 * destinations, a many-to-many link, and dropping it on rollback.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleDestinationMappingTableAdded : DbMigration
    {
        public override void Up()
        {
            // The composite primary key allows each vehicle and destination pair only once; with
            // cascadeDelete, deleting a vehicle or a destination also deletes its mapping rows.
            // Each key column also gets its own index.
            CreateTable(
                "dbo.TransportVehicleDestinationMapping",
                c => new
                    {
                        TransportVehicle_Id = c.Int(nullable: false),
                        TransportDestination_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TransportVehicle_Id, t.TransportDestination_Id })
                .ForeignKey("dbo.TransportVehicle", t => t.TransportVehicle_Id, cascadeDelete: true)
                .ForeignKey("dbo.TransportDestination", t => t.TransportDestination_Id, cascadeDelete: true)
                .Index(t => t.TransportVehicle_Id)
                .Index(t => t.TransportDestination_Id);
            
        }
        
        public override void Down()
        {
            // Tears down in reverse: both foreign keys, then both indexes, then the table itself.
            DropForeignKey("dbo.TransportVehicleDestinationMapping", "TransportDestination_Id", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportVehicleDestinationMapping", "TransportVehicle_Id", "dbo.TransportVehicle");
            DropIndex("dbo.TransportVehicleDestinationMapping", new[] { "TransportDestination_Id" });
            DropIndex("dbo.TransportVehicleDestinationMapping", new[] { "TransportVehicle_Id" });
            DropTable("dbo.TransportVehicleDestinationMapping");
        }
    }
}
