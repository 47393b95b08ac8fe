#pragma warning disable CS1591

namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class CustomerTaxOfficeTaxNumberFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Customer", "TaxOffice", c => c.String(maxLength: 200));
            AddColumn("dbo.Customer", "TaxNumber", c => c.String(maxLength: 11));
            CreateIndex("dbo.UETDSQueryQueue", "TransportOrderId");
            AddForeignKey("dbo.UETDSQueryQueue", "TransportOrderId", "dbo.TransportOrder", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.UETDSQueryQueue", "TransportOrderId", "dbo.TransportOrder");
            DropIndex("dbo.UETDSQueryQueue", new[] { "TransportOrderId" });
            DropColumn("dbo.Customer", "TaxNumber");
            DropColumn("dbo.Customer", "TaxOffice");
        }
    }
}
