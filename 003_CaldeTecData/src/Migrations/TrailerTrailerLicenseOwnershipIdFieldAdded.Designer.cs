namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class TrailerTrailerLicenseOwnershipIdFieldAdded : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TrailerTrailerLicenseOwnershipIdFieldAdded));

        string IMigrationMetadata.Id
        {
            get { return "202006180731237_Trailer-TrailerLicenseOwnershipId-Field-Added"; }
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
