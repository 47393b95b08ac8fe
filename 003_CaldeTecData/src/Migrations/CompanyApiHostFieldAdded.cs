/*
 * Adds an optional Host string column of at most 1000 characters to dbo.CompanyApi on Up, and Down
 * drops it along with its values.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CompanyApiHostFieldAdded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CompanyApi", "Host", c => c.String(maxLength: 1000));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CompanyApi", "Host");
        }
    }
}
