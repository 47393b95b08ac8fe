/*
 * Loosens FuelPurchase columns and rebuilds the CompanyApi-to-Company foreign key. Up makes four
 * text columns nullable and turns CardNo from an integer into required text. Down reverses each
 * change.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FuelPurchaseUpdateFields : DbMigration
    {
        public override void Up()
        {
            // The key is dropped and re-added without cascadeDelete, so deleting a Company no
            // longer deletes its CompanyApi rows. Down restores the cascade.
            DropForeignKey("dbo.CompanyApi", "CompanyId", "dbo.Company");
            AlterColumn("dbo.FuelPurchase", "RID", c => c.String());
            AlterColumn("dbo.FuelPurchase", "ResellerCode", c => c.String());
            AlterColumn("dbo.FuelPurchase", "ResellerName", c => c.String());
            AlterColumn("dbo.FuelPurchase", "CardNo", c => c.String(nullable: false));
            AlterColumn("dbo.FuelPurchase", "FinancialCustomerCode", c => c.String());
            AddForeignKey("dbo.CompanyApi", "CompanyId", "dbo.Company", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.CompanyApi", "CompanyId", "dbo.Company");
            // Rolling back needs every FinancialCustomerCode, ResellerName, ResellerCode and RID
            // to be non-null and every CardNo to convert to an integer. Otherwise these column
            // changes fail.
            AlterColumn("dbo.FuelPurchase", "FinancialCustomerCode", c => c.String(nullable: false));
            AlterColumn("dbo.FuelPurchase", "CardNo", c => c.Int(nullable: false));
            AlterColumn("dbo.FuelPurchase", "ResellerName", c => c.String(nullable: false));
            AlterColumn("dbo.FuelPurchase", "ResellerCode", c => c.String(nullable: false));
            AlterColumn("dbo.FuelPurchase", "RID", c => c.String(nullable: false));
            AddForeignKey("dbo.CompanyApi", "CompanyId", "dbo.Company", "Id", cascadeDelete: true);
        }
    }
}
