/*
 * Adds two required text columns to dbo.CurrentAccount when applied and drops them again when
 * reverted.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class CurrentAccountTaxOfficeTaxNumberFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CurrentAccount", "TaxOffice", c => c.String(nullable: false));
            // TaxNumber is capped at 20 characters, while TaxOffice above has no length limit.
            AddColumn("dbo.CurrentAccount", "TaxNumber", c => c.String(nullable: false, maxLength: 20));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CurrentAccount", "TaxNumber");
            DropColumn("dbo.CurrentAccount", "TaxOffice");
        }
    }
}
