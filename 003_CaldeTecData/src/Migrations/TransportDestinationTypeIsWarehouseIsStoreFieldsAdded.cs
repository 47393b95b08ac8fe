/*
 * Migration adding two nullable Boolean flags, IsWarehouse and IsStore, to
 * dbo.TransportDestinationType; existing rows get null for both.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationTypeIsWarehouseIsStoreFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportDestinationType", "IsWarehouse", c => c.Boolean());
            AddColumn("dbo.TransportDestinationType", "IsStore", c => c.Boolean());
        }
        
        /// <summary>
        /// Drops the columns in reverse order of creation, discarding any values stored in them.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.TransportDestinationType", "IsStore");
            DropColumn("dbo.TransportDestinationType", "IsWarehouse");
        }
    }
}
