namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;

    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public partial class TransferTypeTableCodeFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TransferType", "TransferTypeCode", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransferType", "TransferTypeCode");
        }
    }
}
