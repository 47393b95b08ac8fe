/*
 * Entity Framework migration that drops the ContractorKm and ContractorKmEnd columns from
 * dbo.TransportOrder, and adds them back as non-nullable ints on Down.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportOrderKmFieldsRemoved : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.TransportOrder", "ContractorKm");
            DropColumn("dbo.TransportOrder", "ContractorKmEnd");
        }
        
        public override void Down()
        {
            // Down restores only the column shape; values removed by Up are not recovered.
            AddColumn("dbo.TransportOrder", "ContractorKmEnd", c => c.Int(nullable: false));
            AddColumn("dbo.TransportOrder", "ContractorKm", c => c.Int(nullable: false));
        }
    }
}
