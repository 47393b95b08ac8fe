namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    public sealed partial class UETDSQueryQueueTableAdded : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.UETDSQueryQueue",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ProjectId = c.Int(nullable: false),
                        CompanyId = c.Int(nullable: false),
                        QueryAddedDate = c.DateTime(nullable: false),
                        UserId = c.Int(nullable: false),
                        QueryCount = c.Int(nullable: false),
                        LastQueryRunDate = c.DateTime(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Company", t => t.CompanyId)
                .Index(t => t.CompanyId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.UETDSQueryQueue", "CompanyId", "dbo.Company");
            DropIndex("dbo.UETDSQueryQueue", new[] { "CompanyId" });
            DropTable("dbo.UETDSQueryQueue");
        }
    }
}
