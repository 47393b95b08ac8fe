/*
 * Migration that gives each fuel query queue row a required link to a company API and adds an
 * optional API URL of up to 1000 characters to the company API table.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CompanyApiFuelQueryQueueEdits : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.FuelQueryQueue", "CompanyApiId", c => c.Int(nullable: false));
            AddColumn("dbo.CompanyApi", "ApiUrl", c => c.String(maxLength: 1000));
            CreateIndex("dbo.FuelQueryQueue", "CompanyApiId");
            AddForeignKey("dbo.FuelQueryQueue", "CompanyApiId", "dbo.CompanyApi", "Id");
        }
        
        public override void Down()
        {
            // Down runs the steps in reverse, because the column cannot be dropped while the
            // foreign key and index still refer to it.
            DropForeignKey("dbo.FuelQueryQueue", "CompanyApiId", "dbo.CompanyApi");
            DropIndex("dbo.FuelQueryQueue", new[] { "CompanyApiId" });
            DropColumn("dbo.CompanyApi", "ApiUrl");
            DropColumn("dbo.FuelQueryQueue", "CompanyApiId");
        }
    }
}
