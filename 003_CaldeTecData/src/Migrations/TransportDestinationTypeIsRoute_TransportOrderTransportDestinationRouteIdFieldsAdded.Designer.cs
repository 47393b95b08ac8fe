namespace CaldeTec.Data.Migrations {
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportDestinationTypeIsRoute_TransportOrderTransportDestinationRouteIdFieldsAdded : IMigrationMetadata {
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportDestinationTypeIsRoute_TransportOrderTransportDestinationRouteIdFieldsAdded));
        
        string IMigrationMetadata.Id {
            get { return "202010081302130_TransportDestinationType-IsRoute_TransportOrder-TransportDestinationRouteId-Fields-Added"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
