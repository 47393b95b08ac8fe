using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.Resources;

namespace CaldeTec.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportVehicleLicenseOwnerCompanyIdFieldAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportVehicleLicenseOwnerCompanyIdFieldAdded));

        string IMigrationMetadata.Id
        {
            get { return "202009071410300_TransportVehicleLicenseOwner-CompanyId-Field-Added"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.TransportVehicleLicenseOwner", "CompanyId", c => c.Int());
            AlterColumn("dbo.TransportVehicleLicenseOwner", "LicenseOwnerName", c => c.String(nullable: false, maxLength: 200));
            CreateIndex("dbo.TransportVehicleLicenseOwner", "CompanyId");
            AddForeignKey("dbo.TransportVehicleLicenseOwner", "CompanyId", "dbo.Company", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransportVehicleLicenseOwner", "CompanyId", "dbo.Company");
            DropIndex("dbo.TransportVehicleLicenseOwner", new[] { "CompanyId" });
            AlterColumn("dbo.TransportVehicleLicenseOwner", "LicenseOwnerName", c => c.String());
            DropColumn("dbo.TransportVehicleLicenseOwner", "CompanyId");
        }
    }
}
