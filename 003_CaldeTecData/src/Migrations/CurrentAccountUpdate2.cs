/*
 * Adds a required TotalAmount column to the current account table, with two decimal places, and
 * removes it again on rollback.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccountUpdate2 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CurrentAccount", "TotalAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CurrentAccount", "TotalAmount");
        }
    }
}
