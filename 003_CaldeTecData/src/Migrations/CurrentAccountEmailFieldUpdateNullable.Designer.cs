namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CurrentAccountEmailFieldUpdateNullable : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CurrentAccountEmailFieldUpdateNullable));
        
        string IMigrationMetadata.Id
        {
            get { return "202006301340524_CurrentAccount-Email-Field-Update-Nullable"; }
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
