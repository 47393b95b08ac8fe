/*
 * Registers a migration step whose Up and Down are both empty, so applying or reverting it leaves
 * the schema unchanged.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class FuelPurchaseTableUpdateFuelPrviderIdNullableStatus : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
