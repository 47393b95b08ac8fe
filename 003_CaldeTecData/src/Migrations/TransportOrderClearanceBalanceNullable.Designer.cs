namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class TransportOrderClearanceBalanceNullable : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TransportOrderClearanceBalanceNullable));

        string IMigrationMetadata.Id
        {
            get { return "202006181207293_TransportOrder-ClearanceBalance-Nullable"; }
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
