namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    public sealed partial class PermissionRecordIsActiveFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PermissionRecord", "IsActive", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("dbo.PermissionRecord", "IsActive");
        }
    }
}
