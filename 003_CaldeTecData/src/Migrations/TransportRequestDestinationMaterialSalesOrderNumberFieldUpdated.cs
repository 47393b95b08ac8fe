namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class TransportRequestDestinationMaterialSalesOrderNumberFieldUpdated : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportRequestDestinationMaterialSalesOrderNumberFieldUpdated));

        string IMigrationMetadata.Id
        {
            get { return "202012021252064_TransportRequestDestinationMaterial-SalesOrderNumber-Field-Updated"; }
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
            AlterColumn("dbo.TransportRequestDestinationMaterial", "SalesOrderNumber", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TransportRequestDestinationMaterial", "SalesOrderNumber", c => c.String(maxLength: 20));
        }
    }
}
