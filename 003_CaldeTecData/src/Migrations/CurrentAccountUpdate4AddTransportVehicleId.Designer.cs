namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class CurrentAccountUpdate4AddTransportVehicleId : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CurrentAccountUpdate4AddTransportVehicleId));
        
        string IMigrationMetadata.Id
        {
            get { return "202004020659298_CurrentAccountUpdate4-AddTransportVehicleId"; }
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
