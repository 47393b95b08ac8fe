/*
 * Adds a required ShellReferenceNumber text column of at most 50 characters to FuelPurchase. Down
 * drops the column along with its stored values.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FuelPurchaseShellReferenceNumberFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.FuelPurchase", "ShellReferenceNumber", c => c.String(nullable: false, maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("dbo.FuelPurchase", "ShellReferenceNumber");
        }
    }
}
