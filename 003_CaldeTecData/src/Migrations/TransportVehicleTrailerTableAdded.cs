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
    public sealed partial class TransportVehicleTrailerTableAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportVehicleTrailerTableAdded));

        string IMigrationMetadata.Id
        {
            get { return "202009071135109_TransportVehicleTrailer-Table-Added"; }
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
                "dbo.TransportVehicleTrailer",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportVehicleId = c.Int(nullable: false),
                        TrailerId = c.Int(nullable: false),
                        AssignDate = c.DateTime(nullable: false),
                        AssignmentUserId = c.Int(nullable: false),
                        IsDelete = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.AssignmentUserId)
                .ForeignKey("dbo.Trailer", t => t.TrailerId, cascadeDelete: true)
                .ForeignKey("dbo.TransportVehicle", t => t.TransportVehicleId, cascadeDelete: true)
                .Index(t => t.TransportVehicleId)
                .Index(t => t.TrailerId)
                .Index(t => t.AssignmentUserId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransportVehicleTrailer", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleTrailer", "TrailerId", "dbo.Trailer");
            DropForeignKey("dbo.TransportVehicleTrailer", "AssignmentUserId", "dbo.User");
            DropIndex("dbo.TransportVehicleTrailer", new[] { "AssignmentUserId" });
            DropIndex("dbo.TransportVehicleTrailer", new[] { "TrailerId" });
            DropIndex("dbo.TransportVehicleTrailer", new[] { "TransportVehicleId" });
            DropTable("dbo.TransportVehicleTrailer");
        }
    }
}
