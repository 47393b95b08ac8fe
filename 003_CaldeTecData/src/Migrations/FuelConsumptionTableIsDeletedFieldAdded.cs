/*
 * Adds a non-nullable IsDeleted flag to dbo.FuelConsumptionRate on upgrade and drops it on
 * rollback, discarding any flags set.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FuelConsumptionTableIsDeletedFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.FuelConsumptionRate", "IsDeleted", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.FuelConsumptionRate", "IsDeleted");
        }
    }
}
