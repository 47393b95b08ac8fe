/*
 * Creates dbo.ExpenseType, whose created and last-updated user columns reference dbo.User, and a
 * join table linking expense types to user roles. Down undoes Up in reverse order: foreign keys,
 * then indexes, then tables.
 */
namespace CaldeTec.Data.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	
	public partial class ExpenseTypeTableAdded : DbMigration
	{
		public override void Up()
		{
			// LastUpdatedOnUtc and LastUpdatedByUserId are nullable, so a row that was never
			// edited leaves them empty; the Created pair is required.
			CreateTable(
				"dbo.ExpenseType",
				c => new
				{
					Id = c.Int(nullable: false, identity: true),
					Designation = c.String(nullable: false, maxLength: 200),
					TipCoins = c.Boolean(nullable: false),
					CreadsBonus = c.Boolean(nullable: false),
					OptionUI = c.Boolean(nullable: false),
					CreateByClient = c.Boolean(nullable: false),
					CreatedOnUtc = c.DateTime(nullable: false),
					CreatedByUserId = c.Int(nullable: false),
					LastUpdatedOnUtc = c.DateTime(),
					LastUpdatedByUserId = c.Int(),
				})
				.PrimaryKey(t => t.Id)
				.ForeignKey("dbo.User", t => t.CreatedByUserId)
				.ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
				.Index(t => t.CreatedByUserId)
				.Index(t => t.LastUpdatedByUserId);
			
			// The composite key allows each expense type and role pair only once; deleting either
			// side cascades to its mapping rows.
			CreateTable(
				"dbo.ExpenseType_UserRole_Mapping",
				c => new
				{
					ExpenseType_Id = c.Int(nullable: false),
					UserRole_Id = c.Int(nullable: false),
				})
				.PrimaryKey(t => new { t.ExpenseType_Id, t.UserRole_Id })
				.ForeignKey("dbo.ExpenseType", t => t.ExpenseType_Id, cascadeDelete: true)
				.ForeignKey("dbo.UserRole", t => t.UserRole_Id, cascadeDelete: true)
				.Index(t => t.ExpenseType_Id)
				.Index(t => t.UserRole_Id);
		}
		
		public override void Down()
		{
			// Constraints go before the indexes they use and the tables they join, so each later
			// drop finds nothing still depending on it.
			DropForeignKey("dbo.ExpenseType", "LastUpdatedByUserId", "dbo.User");
			DropForeignKey("dbo.ExpenseType_UserRole_Mapping", "UserRole_Id", "dbo.UserRole");
			DropForeignKey("dbo.ExpenseType_UserRole_Mapping", "ExpenseType_Id", "dbo.ExpenseType");
			DropForeignKey("dbo.ExpenseType", "CreatedByUserId", "dbo.User");
			DropIndex("dbo.ExpenseType_UserRole_Mapping", new[] { "UserRole_Id" });
			DropIndex("dbo.ExpenseType_UserRole_Mapping", new[] { "ExpenseType_Id" });
			DropIndex("dbo.ExpenseType", new[] { "LastUpdatedByUserId" });
			DropIndex("dbo.ExpenseType", new[] { "CreatedByUserId" });
			DropTable("dbo.ExpenseType_UserRole_Mapping");
			DropTable("dbo.ExpenseType");
		}
	}
}
