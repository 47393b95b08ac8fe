namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportDestinationCustomerIdFieldAddedAgain : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportDestinationCustomerIdFieldAddedAgain));
        
        string IMigrationMetadata.Id
        {
            get { return "202004100648311_TransportDestination-CustomerId-Field-Added-Again"; }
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
