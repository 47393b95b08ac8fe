namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public partial class DriverLogUserIdFieldsAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Driver", "CreatedByUserId", c => c.Int());
            AddColumn("dbo.Driver", "LastUpdatedByUserId", c => c.Int());
            CreateIndex("dbo.Driver", "CreatedByUserId");
            CreateIndex("dbo.Driver", "LastUpdatedByUserId");
            AddForeignKey("dbo.Driver", "CreatedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.Driver", "LastUpdatedByUserId", "dbo.User", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Driver", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.Driver", "CreatedByUserId", "dbo.User");
            DropIndex("dbo.Driver", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.Driver", new[] { "CreatedByUserId" });
            DropColumn("dbo.Driver", "LastUpdatedByUserId");
            DropColumn("dbo.Driver", "CreatedByUserId");
        }
    }
}
