/*
 * Adds two text columns, Description and IntegrationNumber, to dbo.CurrentAccount; Down drops them
 * again.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccountUpdate5 : DbMigration
    {
        public override void Up()
        {
            // Without maxLength or nullable arguments, both columns are nullable nvarchar(max) on
            // SQL Server.
            AddColumn("dbo.CurrentAccount", "Description", c => c.String());
            AddColumn("dbo.CurrentAccount", "IntegrationNumber", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.CurrentAccount", "Description");
            DropColumn("dbo.CurrentAccount", "IntegrationNumber");
        }
    }
}
