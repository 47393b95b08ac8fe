/*
 * Makes TransportDestination.CustomerId required, rebuilding its index around the change; Down
 * makes it nullable again.
 */
namespace CaldeTec.Data.Migrations {
	using System.Data.Entity.Migrations;

	public partial class TransportDestinationCustomerIdFieldAddedAgain : DbMigration {
		public override void Up() {
			// Dropped first since an indexed column cannot be altered; rows still holding null
			// would make the NOT NULL change fail.
			DropIndex("dbo.TransportDestination", new[] { "CustomerId" });
			AlterColumn("dbo.TransportDestination", "CustomerId", c => c.Int(nullable: false));
			CreateIndex("dbo.TransportDestination", "CustomerId");
		}
		
		public override void Down() {
			DropIndex("dbo.TransportDestination", new[] { "CustomerId" });
			AlterColumn("dbo.TransportDestination", "CustomerId", c => c.Int());
			CreateIndex("dbo.TransportDestination", "CustomerId");
		}

	}

}
