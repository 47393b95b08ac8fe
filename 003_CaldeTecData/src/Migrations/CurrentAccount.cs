namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CurrentAccount : DbMigration
    {
        /// <summary>
        /// No key here cascades, so the database refuses to delete a company or user that entries
        /// still point at. The status column and its key come with the status table, in a later
        /// migration.
        /// </summary>
        public override void Up()
        {
            // Summary is required and capped at 200 characters; UpdateDate is the only nullable
            // column.
            CreateTable(
                "dbo.CurrentAccount",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CompanyId = c.Int(nullable: false),
                        CreatedUserId = c.Int(nullable: false),
                        Summary = c.String(nullable: false, maxLength: 200),
                        CreatedDate = c.DateTime(nullable: false),
                        UpdateDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Company", t => t.CompanyId)
                .ForeignKey("dbo.User", t => t.CreatedUserId)
                .Index(t => t.CompanyId)
                .Index(t => t.CreatedUserId);
            
        }
        
        public override void Down()
        {
            // Constraints are removed before the indexes and the table, reversing the order Up
            // builds them.
            DropForeignKey("dbo.CurrentAccount", "CreatedUserId", "dbo.User");
            DropForeignKey("dbo.CurrentAccount", "CompanyId", "dbo.Company");
            DropIndex("dbo.CurrentAccount", new[] { "CreatedUserId" });
            DropIndex("dbo.CurrentAccount", new[] { "CompanyId" });
            DropTable("dbo.CurrentAccount");
        }
    }
}
