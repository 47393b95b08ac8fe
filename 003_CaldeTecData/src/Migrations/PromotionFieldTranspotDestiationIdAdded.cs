/*
 * Adds an optional TransportDestinationId to Promotion, indexed and keyed to TransportDestination
 * without cascade delete. Down removes the key, then the index, then the column, because each
 * depends on the next.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PromotionFieldTranspotDestiationIdAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Promotion", "TransportDestinationId", c => c.Int(nullable: true));
            CreateIndex("dbo.Promotion", "TransportDestinationId");
            AddForeignKey("dbo.Promotion", "TransportDestinationId", "dbo.TransportDestination", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Promotion", "TransportDestinationId", "dbo.TransportDestination");
            DropIndex("dbo.Promotion", new[] { "TransportDestinationId" });
            DropColumn("dbo.Promotion", "TransportDestinationId");
        }
    }
}
