/*
 * Adds a nullable CustomerId to TransportDestination with an index and a foreign key to
 * Customer.Id, so existing rows need no value.
 */
namespace CaldeTec.Data.Migrations {
	using System.Data.Entity.Migrations;

	public partial class TransportDestinationCustomerIdFieldAddedAsNullableAgain : DbMigration {
		public override void Up() {
			AddColumn("dbo.TransportDestination", "CustomerId", c => c.Int());
			CreateIndex("dbo.TransportDestination", "CustomerId");
			AddForeignKey("dbo.TransportDestination", "CustomerId", "dbo.Customer", "Id");
		}
		
		public override void Down() {
			// Removal runs in reverse of Up: the constraint goes before the index and column it
			// depends on.
			DropForeignKey("dbo.TransportDestination", "CustomerId", "dbo.Customer");
			DropIndex("dbo.TransportDestination", new[] { "CustomerId" });
			DropColumn("dbo.TransportDestination", "CustomerId");
		}

	}

}
