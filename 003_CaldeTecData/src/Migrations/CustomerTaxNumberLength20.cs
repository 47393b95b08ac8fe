#pragma warning disable CS1591

namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class CustomerTaxNumberLength20 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Customer", "TaxNumber", c => c.String(maxLength: 20));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Customer", "TaxNumber", c => c.String(maxLength: 11));
        }
    }
}
