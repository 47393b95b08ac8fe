namespace CaldeTec.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.SqlServer;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class DbModelChanges : IMigrationMetadata
    {
        #region IMigrationMetadata
        

        
        string IMigrationMetadata.Id
        {
            get { return ""; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return ""; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return ""; }
        }
        #endregion
    }
}
