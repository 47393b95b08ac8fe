namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class BankAccountRequiredFieldsUpdated : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BankAccountRequiredFieldsUpdated));
        
        string IMigrationMetadata.Id
        {
            get { return "202007231148588_BankAccount-Required-Fields-Updated"; }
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
            DropIndex("dbo.BankAccount", new[] { "BankBranchCountryId" });
            DropIndex("dbo.BankAccount", new[] { "BankBranchCityId" });
            DropIndex("dbo.BankAccount", new[] { "BankBranchTownId" });
            AlterColumn("dbo.BankAccount", "BankAccountName", c => c.String(nullable: false, maxLength: 250));
            AlterColumn("dbo.BankAccount", "BankBranchName", c => c.String(nullable: false, maxLength: 200));
            AlterColumn("dbo.BankAccount", "BankBranchCode", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.BankAccount", "BankAccountNumber", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.BankAccount", "BankAccountOwnerName", c => c.String(nullable: false, maxLength: 500));
            AlterColumn("dbo.BankAccount", "BankBranchCountryId", c => c.Int(nullable: false));
            AlterColumn("dbo.BankAccount", "BankBranchCityId", c => c.Int(nullable: false));
            AlterColumn("dbo.BankAccount", "BankBranchTownId", c => c.Int(nullable: false));
            CreateIndex("dbo.BankAccount", "BankBranchCountryId");
            CreateIndex("dbo.BankAccount", "BankBranchCityId");
            CreateIndex("dbo.BankAccount", "BankBranchTownId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.BankAccount", new[] { "BankBranchTownId" });
            DropIndex("dbo.BankAccount", new[] { "BankBranchCityId" });
            DropIndex("dbo.BankAccount", new[] { "BankBranchCountryId" });
            AlterColumn("dbo.BankAccount", "BankBranchTownId", c => c.Int(nullable: false));
            AlterColumn("dbo.BankAccount", "BankBranchCityId", c => c.Int(nullable: false));
            AlterColumn("dbo.BankAccount", "BankBranchCountryId", c => c.Int(nullable: false));
            AlterColumn("dbo.BankAccount", "BankAccountOwnerName", c => c.String(nullable: false, maxLength: 500));
            AlterColumn("dbo.BankAccount", "BankAccountNumber", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.BankAccount", "BankBranchCode", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.BankAccount", "BankBranchName", c => c.String(nullable: false, maxLength: 200));
            AlterColumn("dbo.BankAccount", "BankAccountName", c => c.String(nullable: false, maxLength: 250));
            CreateIndex("dbo.BankAccount", "BankBranchTownId");
            CreateIndex("dbo.BankAccount", "BankBranchCityId");
            CreateIndex("dbo.BankAccount", "BankBranchCountryId");
        }
    }
}
