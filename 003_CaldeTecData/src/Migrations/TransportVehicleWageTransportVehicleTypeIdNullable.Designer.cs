namespace CaldeTec.Data.Migrations {
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportVehicleWageTransportVehicleTypeIdNullable : IMigrationMetadata {
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportVehicleWageTransportVehicleTypeIdNullable));
        
        string IMigrationMetadata.Id {
            get { return "202010080851333_TransportVehicleWage-TransportVehicleTypeId-Nullable"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
