/*
 * Creates the TransportOrderUetdsHistory table. Each row links a transport order, a destination
 * material and a user, and holds a required send time, numeric data-provider and status ids, and
 * an optional failure message. Down undoes Up in reverse order: the foreign keys first, then the
 * indexes, then the table.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportOrderUetdsHistoryTableAdded : DbMigration
    {
        public override void Up()
        {
            // Deleting a TransportOrder or a TransportRequestDestinationMaterial also deletes its
            // history rows. The User key has no cascade, so a user still referenced here cannot be
            // deleted. DataProviderId and TransportationUetdsStatusId get no foreign key and no
            // index.
            CreateTable(
                "dbo.TransportOrderUetdsHistory",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportOrderId = c.Int(nullable: false),
                        TransportRequestDestinationMaterialId = c.Int(nullable: false),
                        DataProviderId = c.Int(nullable: false),
                        TransportationUetdsStatusId = c.Int(nullable: false),
                        SentDateTime = c.DateTime(nullable: false),
                        UserId = c.Int(nullable: false),
                        FailMessage = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TransportOrder", t => t.TransportOrderId, cascadeDelete: true)
                .ForeignKey("dbo.TransportRequestDestinationMaterial", t => t.TransportRequestDestinationMaterialId, cascadeDelete: true)
                .ForeignKey("dbo.User", t => t.UserId)
                .Index(t => t.TransportOrderId)
                .Index(t => t.TransportRequestDestinationMaterialId)
                .Index(t => t.UserId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransportOrderUetdsHistory", "UserId", "dbo.User");
            DropForeignKey("dbo.TransportOrderUetdsHistory", "TransportRequestDestinationMaterialId", "dbo.TransportRequestDestinationMaterial");
            DropForeignKey("dbo.TransportOrderUetdsHistory", "TransportOrderId", "dbo.TransportOrder");
            DropIndex("dbo.TransportOrderUetdsHistory", new[] { "UserId" });
            DropIndex("dbo.TransportOrderUetdsHistory", new[] { "TransportRequestDestinationMaterialId" });
            DropIndex("dbo.TransportOrderUetdsHistory", new[] { "TransportOrderId" });
            // Dropping the table deletes every stored history row.
            DropTable("dbo.TransportOrderUetdsHistory");
        }
    }
}
