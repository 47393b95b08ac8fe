namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public partial class TrailerTrailerLicenseOwnershipIdFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Trailer", "TrailerLicenseOwnershipId", c => c.Int());
            CreateIndex("dbo.Trailer", "TrailerLicenseOwnershipId");
            AddForeignKey("dbo.Trailer", "TrailerLicenseOwnershipId", "dbo.TransportVehicleLicenseOwner", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Trailer", "TrailerLicenseOwnershipId", "dbo.TransportVehicleLicenseOwner");
            DropIndex("dbo.Trailer", new[] { "TrailerLicenseOwnershipId" });
            DropColumn("dbo.Trailer", "TrailerLicenseOwnershipId");
        }
    }
}
