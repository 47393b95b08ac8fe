namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class TrailerIsInUseField : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TrailerIsInUseField));

        string IMigrationMetadata.Id
        {
            get { return "202006181337130_Trailer-IsInUse-Field"; }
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
