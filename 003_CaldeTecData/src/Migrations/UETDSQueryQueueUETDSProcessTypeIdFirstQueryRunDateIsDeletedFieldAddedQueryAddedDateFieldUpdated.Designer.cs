namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class UETDSQueryQueueUETDSProcessTypeIdFirstQueryRunDateIsDeletedFieldAddedQueryAddedDateFieldUpdated : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UETDSQueryQueueUETDSProcessTypeIdFirstQueryRunDateIsDeletedFieldAddedQueryAddedDateFieldUpdated));
        
        string IMigrationMetadata.Id
        {
            get { return "202007091228408_UETDSQueryQueue-UETDSProcessTypeId-FirstQueryRunDate-IsDeleted-Field-Added-QueryAddedDate-Field-Updated"; }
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
