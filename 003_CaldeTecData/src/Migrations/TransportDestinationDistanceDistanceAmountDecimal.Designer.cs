namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class TransportDestinationDistanceDistanceAmountDecimal : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportDestinationDistanceDistanceAmountDecimal));
        
        string IMigrationMetadata.Id
        {
            get { return "202008061847418_TransportDestinationDistance-DistanceAmount-Decimal"; }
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
