namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class TrailerTransportVehicleIdIsNullable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TrailerTransportVehicleIdIsNullable));
        
        string IMigrationMetadata.Id
        {
            get { return "202007020845108_Trailer-TransportVehicleId-IsNullable"; }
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
            DropIndex("dbo.TransportVehicleExpense", new[] { "TransportVehicleId" });
            AlterColumn("dbo.TransportVehicleExpense", "TransportVehicleId", c => c.Int());
            CreateIndex("dbo.TransportVehicleExpense", "TransportVehicleId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.TransportVehicleExpense", new[] { "TransportVehicleId" });
            AlterColumn("dbo.TransportVehicleExpense", "TransportVehicleId", c => c.Int(nullable: false));
            CreateIndex("dbo.TransportVehicleExpense", "TransportVehicleId");
        }
    }
}
