/*
 * Adds a PlannedUnloadingDateTime column to dbo.TransportRequest, and Down drops it again.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportRequestPlannedUnloadingDateTimeFieldAdded : DbMigration
    {
        public override void Up()
        {
            // No nullable: false is given, so the column allows null and existing rows simply hold
            // null here.
            AddColumn("dbo.TransportRequest", "PlannedUnloadingDateTime", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportRequest", "PlannedUnloadingDateTime");
        }
    }
}
