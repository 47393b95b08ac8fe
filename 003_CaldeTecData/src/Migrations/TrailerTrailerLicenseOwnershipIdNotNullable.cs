namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public partial class TrailerTrailerLicenseOwnershipIdNotNullable : DbMigration
    {
        public override void Up()
        {
            DropIndex("dbo.Trailer", new[] { "TrailerLicenseOwnershipId" });
            AlterColumn("dbo.Trailer", "TrailerLicenseOwnershipId", c => c.Int(nullable: false));
            CreateIndex("dbo.Trailer", "TrailerLicenseOwnershipId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Trailer", new[] { "TrailerLicenseOwnershipId" });
            AlterColumn("dbo.Trailer", "TrailerLicenseOwnershipId", c => c.Int());
            CreateIndex("dbo.Trailer", "TrailerLicenseOwnershipId");
        }
    }
}
