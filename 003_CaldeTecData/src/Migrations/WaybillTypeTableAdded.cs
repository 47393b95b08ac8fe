using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.Linq;
using System.Resources;

namespace CaldeTec.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class WaybillTypeTableAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(WaybillTypeTableAdded));

        string IMigrationMetadata.Id
        {
            get { return "202009031345031_WaybillType-Table-Added"; }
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
            CreateTable(
                "dbo.WaybillType",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WaybillTypeName = c.String(nullable: false, maxLength: 100),
                        IsArchive = c.Boolean(nullable: false),
                        IsDefault = c.Boolean(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastUpdatedByUserId = c.Int(),
                        LastUpdatedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.WaybillType", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.WaybillType", "CreatedByUserId", "dbo.User");
            DropIndex("dbo.WaybillType", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.WaybillType", new[] { "CreatedByUserId" });
            DropTable("dbo.WaybillType");
        }
    }
}
