namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CustomerRateCardIdFieldAutoIncremented : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CustomerRateCardIdFieldAutoIncremented));
        
        string IMigrationMetadata.Id
        {
            get { return "202006261255417_CustomerRateCard-Id-Field-AutoIncremented"; }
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
