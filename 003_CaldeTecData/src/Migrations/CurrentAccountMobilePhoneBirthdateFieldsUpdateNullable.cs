namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class CurrentAccountMobilePhoneBirthdateFieldsUpdateNullable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CurrentAccountMobilePhoneBirthdateFieldsUpdateNullable));
        
        string IMigrationMetadata.Id
        {
            get { return "202006301409580_CurrentAccount-MobilePhone-Birthdate-Fields-Update-Nullable"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AlterColumn("dbo.CurrentAccount", "MobilePhone", c => c.String(maxLength: 20));
            AlterColumn("dbo.CurrentAccount", "Birthdate", c => c.DateTime());
            AlterColumn("dbo.CurrentAccount", "TaxOffice", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.CurrentAccount", "TaxOffice", c => c.String(nullable: false));
            AlterColumn("dbo.CurrentAccount", "Birthdate", c => c.DateTime(nullable: false));
            AlterColumn("dbo.CurrentAccount", "MobilePhone", c => c.String(nullable: false, maxLength: 20));
        }
    }
}
