/*
 * Adds a required IsDeleted flag to the vehicle wage table and drops it on Down.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleWageIsDeletedFieldAdded : DbMigration
    {
        public override void Up()
        {
            // Existing rows receive false, since the column is not nullable.
            AddColumn("dbo.TransportVehicleWage", "IsDeleted", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportVehicleWage", "IsDeleted");
        }
    }
}
