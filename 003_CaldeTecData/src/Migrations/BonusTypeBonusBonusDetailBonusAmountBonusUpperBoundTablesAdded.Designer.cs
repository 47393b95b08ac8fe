namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class BonusTypeBonusBonusDetailBonusAmountBonusUpperBoundTablesAdded : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BonusTypeBonusBonusDetailBonusAmountBonusUpperBoundTablesAdded));
        
        string IMigrationMetadata.Id
        {
            get { return "202004140932542_BonusType-Bonus-BonusDetail-BonusAmount-BonusUpperBound-Tables-Added"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
