namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class TransportVehicleClearangeBalanceDetailTransportDestinationIdFieldAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportVehicleClearangeBalanceDetailTransportDestinationIdFieldAdded));

        string IMigrationMetadata.Id
        {
            get { return "202011271019252_TransportVehicleClearangeBalanceDetail-TransportDestinationId-Field-Added"; }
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
            AddColumn("dbo.TransportVehicleClearanceBalanceDetail", "TransportDestinationId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportVehicleClearanceBalanceDetail", "TransportDestinationId");
            AddForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "TransportDestinationId", "dbo.TransportDestination", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "TransportDestinationId", "dbo.TransportDestination");
            DropIndex("dbo.TransportVehicleClearanceBalanceDetail", new[] { "TransportDestinationId" });
            DropColumn("dbo.TransportVehicleClearanceBalanceDetail", "TransportDestinationId");
        }
    }
}
