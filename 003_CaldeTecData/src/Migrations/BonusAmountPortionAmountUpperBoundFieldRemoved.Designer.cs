using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace CaldeTec.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class BonusAmountPortionAmountUpperBoundFieldRemoved : IMigrationMetadata
    {

        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(BonusAmountPortionAmountUpperBoundFieldRemoved));

        string IMigrationMetadata.Id
        {
            get { return "202005020542539_BonusAmount-PortionAmountUpperBound-Field-Removed"; }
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
