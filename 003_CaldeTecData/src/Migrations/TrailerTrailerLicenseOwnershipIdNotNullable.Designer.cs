namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class TrailerTrailerLicenseOwnershipIdNotNullable : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TrailerTrailerLicenseOwnershipIdNotNullable));

        string IMigrationMetadata.Id
        {
            get { return "202006180732556_Trailer-TrailerLicenseOwnershipId-NotNullable"; }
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
