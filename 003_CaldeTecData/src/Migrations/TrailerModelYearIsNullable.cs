namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class TrailerModelYearIsNullable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TrailerModelYearIsNullable));
        
        string IMigrationMetadata.Id
        {
            get { return "202007020912158_Trailer-ModelYear-IsNullable"; }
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
            AlterColumn("dbo.Trailer", "ModelYear", c => c.Int());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Trailer", "ModelYear", c => c.Int(nullable: false));
        }
    }
}
