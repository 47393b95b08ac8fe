namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class TransportVehicleCategoryCategoryCodeNotNullable : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportVehicleCategoryCategoryCodeNotNullable));
        
        string IMigrationMetadata.Id
        {
            get { return "202006261220233_TransportVehicleCategory-CategoryCode-NotNullable"; }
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
