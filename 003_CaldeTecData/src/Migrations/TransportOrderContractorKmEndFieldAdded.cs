namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class TransportOrderContractorKmEndFieldAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportOrderContractorKmEndFieldAdded));
        
        string IMigrationMetadata.Id
        {
            get { return "202008061235046_TransportOrder-ContractorKmEnd-Field-Added"; }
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
            AddColumn("dbo.TransportOrder", "ContractorKmEnd", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportOrder", "ContractorKmEnd");
        }
    }
}
