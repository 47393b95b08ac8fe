namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    public sealed partial class UETDSQueryQueueUETDSProcessTypeIdFirstQueryRunDateIsDeletedFieldAddedQueryAddedDateFieldUpdated : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UETDSQueryQueue", "UETDSProcessTypeId", c => c.Int(nullable: false));
            AddColumn("dbo.UETDSQueryQueue", "UETDSProcessType", c => c.Int(nullable: false));
            AddColumn("dbo.UETDSQueryQueue", "CreatedOn", c => c.DateTime(nullable: false));
            AddColumn("dbo.UETDSQueryQueue", "FirstQueryRunDate", c => c.DateTime());
            AddColumn("dbo.UETDSQueryQueue", "IsDeleted", c => c.Boolean(nullable: false));
            Sql("UPDATE dbo.UETDSQueryQueue SET CreatedOn = QueryAddedDate");
            DropColumn("dbo.UETDSQueryQueue", "QueryAddedDate");
        }
        
        public override void Down()
        {
            AddColumn("dbo.UETDSQueryQueue", "QueryAddedDate", c => c.DateTime(nullable: false));
            Sql("UPDATE dbo.UETDSQueryQueue SET QueryAddedDate = CreatedOn");
            DropColumn("dbo.UETDSQueryQueue", "IsDeleted");
            DropColumn("dbo.UETDSQueryQueue", "FirstQueryRunDate");
            DropColumn("dbo.UETDSQueryQueue", "CreatedOn");
            DropColumn("dbo.UETDSQueryQueue", "UETDSProcessType");
            DropColumn("dbo.UETDSQueryQueue", "UETDSProcessTypeId");
        }
    }
}
