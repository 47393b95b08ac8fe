namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    public sealed partial class PermissionRecordIsActiveNotNullable : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.PermissionRecord", "IsActive", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.PermissionRecord", "IsActive", c => c.Boolean());
        }
    }
}
