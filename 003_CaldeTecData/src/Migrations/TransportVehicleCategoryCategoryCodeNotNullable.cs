namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportVehicleCategoryCategoryCodeNotNullable : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.TransportVehicleCategory", "CategoryCode", c => c.String(nullable: false, maxLength: 10));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TransportVehicleCategory", "CategoryCode", c => c.String(maxLength: 10));
        }
    }
}
