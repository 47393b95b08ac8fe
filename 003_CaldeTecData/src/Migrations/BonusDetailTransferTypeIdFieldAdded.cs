/*
 * Adds an optional TransferTypeId link from each BonusDetail row to a TransferType row; Down
 * removes the key, index and column in reverse order.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class BonusDetailTransferTypeIdFieldAdded : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing BonusDetail rows get null and need no matching
            // TransferType when the foreign key is added.
            AddColumn("dbo.BonusDetail", "TransferTypeId", c => c.Int(nullable: true));
            CreateIndex("dbo.BonusDetail", "TransferTypeId");
            AddForeignKey("dbo.BonusDetail", "TransferTypeId", "dbo.TransferType", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.BonusDetail", "TransferTypeId", "dbo.TransferType");
            DropIndex("dbo.BonusDetail", new[] { "TransferTypeId" });
            DropColumn("dbo.BonusDetail", "TransferTypeId");
        }
    }
}
