namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;

    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public partial class DriverCreatedByUserIdNotNullable : DbMigration
    {
        public override void Up()
        {
            DropIndex("dbo.Driver", new[] { "CreatedByUserId" });
            AlterColumn("dbo.Driver", "CreatedByUserId", c => c.Int(nullable: false));
            CreateIndex("dbo.Driver", "CreatedByUserId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Driver", new[] { "CreatedByUserId" });
            AlterColumn("dbo.Driver", "CreatedByUserId", c => c.Int());
            CreateIndex("dbo.Driver", "CreatedByUserId");
        }
    }
}
