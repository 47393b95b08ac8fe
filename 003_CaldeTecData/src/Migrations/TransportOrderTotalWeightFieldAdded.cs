namespace CaldeTec.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.0")]
    public sealed class TransportOrderTotalWeightFieldAdded : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.TransportOrder", "TotalWeight", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransportOrder", "TotalWeight");
        }
        
        #region Designer Methods
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportOrderTotalWeightFieldAdded));
        
        string IMigrationMetadata.Id
        {
            get { return "202012211106502_TransportOrder-TotalWeight-FieldAdded"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        #endregion

    }
}
