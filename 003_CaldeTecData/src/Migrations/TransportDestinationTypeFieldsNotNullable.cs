/*
 * Makes the IsWarehouse and IsStore flags of TransportDestinationType required. Up clears NULLs
 * and then alters both columns to non-nullable. Down turns them back to nullable without changing
 * stored values.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationTypeFieldsNotNullable : DbMigration
    {
        public override void Up()
        {
            // Rows still holding NULL in either flag are set to false first, since no default is
            // given.
            Sql("UPDATE dbo.TransportDestinationType SET IsWarehouse = 0 WHERE IsWarehouse IS NULL");
            Sql("UPDATE dbo.TransportDestinationType SET IsStore = 0 WHERE IsStore IS NULL");
            // These alterations must run after both UPDATE statements, because altering a column
            // to NOT NULL fails while any row still holds NULL.
            AlterColumn("dbo.TransportDestinationType", "IsWarehouse", c => c.Boolean(nullable: false));
            AlterColumn("dbo.TransportDestinationType", "IsStore", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TransportDestinationType", "IsStore", c => c.Boolean());
            AlterColumn("dbo.TransportDestinationType", "IsWarehouse", c => c.Boolean());
        }
    }
}
