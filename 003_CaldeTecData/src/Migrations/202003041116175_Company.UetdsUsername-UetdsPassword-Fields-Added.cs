/*
 * Adds two nullable Uetds credential columns to dbo.Company, and Down drops them in the reverse
 * order of creation.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CompanyUetdsUsernameUetdsPasswordFieldsAdded : DbMigration
    {
        public override void Up()
        {
            // The username is capped at 100 characters, while the password column has no length
            // limit.
            AddColumn("dbo.Company", "UetdsUsername", c => c.String(maxLength: 100));
            AddColumn("dbo.Company", "UetdsPassword", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Company", "UetdsPassword");
            DropColumn("dbo.Company", "UetdsUsername");
        }
    }
}
