/*
 * Adds a non-nullable integer CustomerId column to TransportDestination. Down makes no change, so
 * a rollback keeps the column.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationCustomerIdFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportDestination", "CustomerId", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
        }
    }
}
