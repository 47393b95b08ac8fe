namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class TrailerPalletCountIsNullable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TrailerPalletCountIsNullable));
        
        string IMigrationMetadata.Id
        {
            get { return "202007020917154_Trailer-PalletCount-IsNullable"; }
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
            AlterColumn("dbo.Trailer", "PalletCount", c => c.Int());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Trailer", "PalletCount", c => c.Int(nullable: false));
        }
    }
}
