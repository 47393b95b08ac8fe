namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportVehicleCategoryCategoryCodeFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransportVehicleCategory", "CategoryCode", c => c.String(maxLength: 10));
            AddColumn("dbo.TransportVehicleCategory", "CategoryDescription", c => c.String(nullable: false, maxLength: 100));
            DropColumn("dbo.TransportVehicleCategory", "CategoryName");
        }
        
        public override void Down()
        {
            AddColumn("dbo.TransportVehicleCategory", "CategoryName", c => c.String(nullable: false, maxLength: 50));
            DropColumn("dbo.TransportVehicleCategory", "CategoryDescription");
            DropColumn("dbo.TransportVehicleCategory", "CategoryCode");
        }
    }
}
