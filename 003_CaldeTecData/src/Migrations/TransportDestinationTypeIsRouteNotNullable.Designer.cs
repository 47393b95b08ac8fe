namespace CaldeTec.Data.Migrations {
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportDestinationTypeIsRouteNotNullable : IMigrationMetadata {
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportDestinationTypeIsRouteNotNullable));
        
        string IMigrationMetadata.Id {
            get { return "202010081304229_TransportDestinationType-IsRoute-NotNullable"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
