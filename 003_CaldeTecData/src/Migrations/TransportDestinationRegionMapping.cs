/*
 * Adds a many-to-many link table between transport destinations and regions, and Down removes it
 * again.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationRegionMapping : DbMigration
    {
        public override void Up()
        {
            // The composite primary key lets each destination-region pair appear only once. Both
            // foreign keys cascade, so deleting a destination or a region removes its mapping
            // rows.
            CreateTable(
                "dbo.TransportDestinationRegionMapping",
                t => new
                    {
                        TransportDestination_Id = t.Int(nullable: false),
                        Region_Id = t.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TransportDestination_Id, t.Region_Id })
                .ForeignKey("dbo.TransportDestination", t => t.TransportDestination_Id, cascadeDelete: true)
                .ForeignKey("dbo.Region", t => t.Region_Id, cascadeDelete: true)
                .Index(t => t.TransportDestination_Id)
                .Index(t => t.Region_Id);
        }
        
        /// <summary>
        /// Drops both foreign keys and their indexes before the table, in the reverse of the order
        /// Up created them.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.TransportDestinationRegionMapping", "Region_Id", "dbo.Region");
            DropForeignKey("dbo.TransportDestinationRegionMapping", "TransportDestination_Id", "dbo.TransportDestination");
            DropIndex("dbo.TransportDestinationRegionMapping", new[] { "Region_Id" });
            DropIndex("dbo.TransportDestinationRegionMapping", new[] { "TransportDestination_Id" });
            DropTable("dbo.TransportDestinationRegionMapping");
        }
    }
}
