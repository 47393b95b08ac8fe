namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;

    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public partial class TrailerIsInUseField : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Trailer", "IsInUse", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Trailer", "IsInUse");
        }
    }
}
