/*
 * Adds a required integer ApiTypes column to dbo.CompanyApi on Up, and Down drops it along with
 * its values.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CompanyApiApiTypesFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CompanyApi", "ApiTypes", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CompanyApi", "ApiTypes");
        }
    }
}
