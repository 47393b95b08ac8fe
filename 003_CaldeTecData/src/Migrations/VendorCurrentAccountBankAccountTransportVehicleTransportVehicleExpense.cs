namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class VendorCurrentAccountBankAccountTransportVehicleTransportVehicleExpense : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VendorCurrentAccountBankAccountTransportVehicleTransportVehicleExpense));
        
        string IMigrationMetadata.Id
        {
            get { return "202005130851509_Vendor-CurrentAccountBankAccount-TransportVehicle-TransportVehicleExpense"; }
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
            CreateTable(
                "dbo.Vendor",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        NameIdentifier = c.String(nullable: false, maxLength: 100),
                        NameFirstLetter = c.String(nullable: false, maxLength: 250),
                        AccountCode = c.String(maxLength: 20),
                        TaxOffice = c.String(maxLength: 50),
                        TaxIdentifier = c.String(maxLength: 500),
                        Fax = c.String(maxLength: 20),
                        GsmNumber = c.String(maxLength: 20),
                        Email = c.String(maxLength: 200),
                        CityId = c.Int(),
                        CountryId = c.Int(),
                        TownId = c.Int(),
                        IsBlocked = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        LastUpdatedOn = c.DateTime(),
                        CreatedByUserId = c.Int(nullable: false),
                        LastUpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.City", t => t.CityId)
                .ForeignKey("dbo.Country", t => t.CountryId)
                .ForeignKey("dbo.User", t => t.CreatedByUserId)
                .ForeignKey("dbo.User", t => t.LastUpdatedByUserId)
                .ForeignKey("dbo.Town", t => t.TownId)
                .Index(t => t.CountryId)
                .Index(t => t.CityId)
                .Index(t => t.TownId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.LastUpdatedByUserId);
            
            CreateTable(
                "dbo.CurrentAccountBankAccount",
                c => new
                    {
                        CurrentAccount_Id = c.Int(nullable: false),
                        BankAccount_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CurrentAccount_Id, t.BankAccount_Id })
                .ForeignKey("dbo.CurrentAccount", t => t.CurrentAccount_Id, cascadeDelete: true)
                .ForeignKey("dbo.BankAccount", t => t.BankAccount_Id, cascadeDelete: true)
                .Index(t => t.CurrentAccount_Id)
                .Index(t => t.BankAccount_Id);
            
            AddColumn("dbo.TransportVehicle", "IsDigitalTachograph", c => c.Boolean(nullable: false));
            AddColumn("dbo.TransportVehicleExpense", "VendorId", c => c.Int());
            CreateIndex("dbo.TransportVehicleExpense", "VendorId");
            AddForeignKey("dbo.TransportVehicleExpense", "VendorId", "dbo.Vendor", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransportVehicleExpense", "VendorId", "dbo.Vendor");
            DropForeignKey("dbo.CurrentAccountBankAccount", "BankAccount_Id", "dbo.BankAccount");
            DropForeignKey("dbo.CurrentAccountBankAccount", "CurrentAccount_Id", "dbo.CurrentAccount");
            DropForeignKey("dbo.Vendor", "TownId", "dbo.Town");
            DropForeignKey("dbo.Vendor", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.Vendor", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.Vendor", "CountryId", "dbo.Country");
            DropForeignKey("dbo.Vendor", "CityId", "dbo.City");
            DropIndex("dbo.CurrentAccountBankAccount", new[] { "BankAccount_Id" });
            DropIndex("dbo.CurrentAccountBankAccount", new[] { "CurrentAccount_Id" });
            DropIndex("dbo.TransportVehicleExpense", new[] { "VendorId" });
            DropIndex("dbo.Vendor", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.Vendor", new[] { "CreatedByUserId" });
            DropIndex("dbo.Vendor", new[] { "TownId" });
            DropIndex("dbo.Vendor", new[] { "CityId" });
            DropIndex("dbo.Vendor", new[] { "CountryId" });
            DropColumn("dbo.TransportVehicleExpense", "VendorId");
            DropColumn("dbo.TransportVehicle", "IsDigitalTachograph");
            DropTable("dbo.CurrentAccountBankAccount");
            DropTable("dbo.Vendor");
        }
    }
}
