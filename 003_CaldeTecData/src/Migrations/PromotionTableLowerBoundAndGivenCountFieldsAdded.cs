namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class PromotionTableLowerBoundAndGivenCountFieldsAdded : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PromotionTableLowerBoundAndGivenCountFieldsAdded));

        string IMigrationMetadata.Id
        {
            get { return "202011301142476_Promotion-Table-LowerBoundAndGivenCount-Fields-Added"; }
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
            AddColumn("dbo.Promotion", "PromotionLowerBound", c => c.Int(nullable: false));
            AddColumn("dbo.Promotion", "PromotionGivenCount", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Promotion", "PromotionGivenCount");
            DropColumn("dbo.Promotion", "PromotionLowerBound");
        }
    }
}
