namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class TransportDestinationParentTableAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportDestinationParentTableAdded));

        string IMigrationMetadata.Id
        {
            get { return "202011240608344_TransportDestinationParent-Table-Added"; }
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
                "dbo.TransportDestinationParent",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AssignedUserId = c.Int(nullable: false),
                        ParentTransportDestinationId = c.Int(nullable: false),
                        IsRemoved = c.Boolean(nullable: false),
                        ModifiedDate = c.DateTime(nullable: false),
                        TransportDestinationId = c.Int(nullable: false),
                        RemovedDate = c.DateTime(),
                        RemovedUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.AssignedUserId)
                .ForeignKey("dbo.TransportDestination", t => t.ParentTransportDestinationId)
                .ForeignKey("dbo.User", t => t.RemovedUserId)
                .ForeignKey("dbo.TransportDestination", t => t.TransportDestinationId)
                .Index(t => t.TransportDestinationId)
                .Index(t => t.ParentTransportDestinationId)
                .Index(t => t.AssignedUserId)
                .Index(t => t.RemovedUserId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransportDestinationParent", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportDestinationParent", "RemovedUserId", "dbo.User");
            DropForeignKey("dbo.TransportDestinationParent", "ParentTransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportDestinationParent", "AssignedUserId", "dbo.User");
            DropIndex("dbo.TransportDestinationParent", new[] { "RemovedUserId" });
            DropIndex("dbo.TransportDestinationParent", new[] { "AssignedUserId" });
            DropIndex("dbo.TransportDestinationParent", new[] { "ParentTransportDestinationId" });
            DropIndex("dbo.TransportDestinationParent", new[] { "TransportDestinationId" });
            DropTable("dbo.TransportDestinationParent");
        }
    }
}
