namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TransportDestinationTypeFieldsNotNullable : DbMigration
    {
        public override void Up()
        {
            // Making these flags required fails on the database if any existing row still holds
            // NULL in either column.
            AlterColumn("dbo.TransportDestinationType", "IsWarehouse", c => c.Boolean(nullable: false));
            AlterColumn("dbo.TransportDestinationType", "IsStore", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Rollback reverses Up's order, making both flags nullable again.
            AlterColumn("dbo.TransportDestinationType", "IsStore", c => c.Boolean());
            AlterColumn("dbo.TransportDestinationType", "IsWarehouse", c => c.Boolean());
        }
    }
}
