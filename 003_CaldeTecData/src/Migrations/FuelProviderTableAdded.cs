/*
 * Evolves the schema through an Entity Framework 6 code-first migration. Up creates a FuelProvider
 * table and reshapes FuelPurchase around it, swapping several columns for differently named ones
 * and linking each purchase to a provider through a foreign key. Down undoes these steps in
 * reverse order. The two methods must stay mirror images so that migrating up and back down leaves
 * the same column set.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FuelProviderTableAdded : DbMigration
    {
        /// <summary>
        /// Steps run in the listed order, so the FuelProvider table exists before the foreign key
        /// that points to it is added.
        /// </summary>
        public override void Up()
        {
            // Id is an identity column, so the database assigns provider keys; ModifiedDate and
            // ModifiedStatus are the only nullable columns.
            CreateTable(
                "dbo.FuelProvider",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        IsCollected = c.Boolean(nullable: false),
                        CollectionDate = c.DateTime(nullable: false),
                        CollectionTypeId = c.Int(nullable: false),
                        ModifiedDate = c.DateTime(),
                        ModifiedStatus = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Nullable, so rows already in FuelPurchase, which have no provider yet, still satisfy
            // both this column and the later foreign key.
            AddColumn("dbo.FuelPurchase", "FuelProviderId", c => c.Int(nullable: true));
            AddColumn("dbo.FuelPurchase", "FuelProviderReferenceNumber", c => c.String(maxLength: 100));
            AddColumn("dbo.FuelPurchase", "StationCode", c => c.String(maxLength: 100));
            // StationName and StationProvince are required, while the other new text columns stay
            // optional.
            AddColumn("dbo.FuelPurchase", "StationName", c => c.String(nullable: false, maxLength: 200));
            AddColumn("dbo.FuelPurchase", "StationProvince", c => c.String(nullable: false, maxLength: 100));
            AddColumn("dbo.FuelPurchase", "VehicleIdentificationDeviceType", c => c.String(maxLength: 200));
            AddColumn("dbo.FuelPurchase", "TotalAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.FuelPurchase", "DeviceNumber", c => c.String(maxLength: 200));
            AddColumn("dbo.FuelPurchase", "CustomerCode", c => c.String(maxLength: 100));
            // FuelName becomes optional with a 100-character cap; the two department columns stay
            // required but gain length caps.
            AlterColumn("dbo.FuelPurchase", "FuelName", c => c.String(maxLength: 100));
            AlterColumn("dbo.FuelPurchase", "DepartmentCode", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.FuelPurchase", "DepartmentName", c => c.String(nullable: false, maxLength: 200));
            // Indexes the new key column so lookups and joins by provider do not scan the whole
            // purchase table.
            CreateIndex("dbo.FuelPurchase", "FuelProviderId");
            AddForeignKey("dbo.FuelPurchase", "FuelProviderId", "dbo.FuelProvider", "Id");
            // Dropped columns take their data with them, and nothing here copies values into the
            // new columns, so TotalAmount is not filled from SalesTotalAmount.
            DropColumn("dbo.FuelPurchase", "ShellReferenceNumber");
            DropColumn("dbo.FuelPurchase", "RetailOutletCode");
            DropColumn("dbo.FuelPurchase", "RetailOutletName");
            DropColumn("dbo.FuelPurchase", "RetailOutletProvince");
            DropColumn("dbo.FuelPurchase", "ViuType");
            DropColumn("dbo.FuelPurchase", "SalesTotalAmount");
            DropColumn("dbo.FuelPurchase", "RID");
            DropColumn("dbo.FuelPurchase", "ResellerCode");
            DropColumn("dbo.FuelPurchase", "ResellerName");
            DropColumn("dbo.FuelPurchase", "CardNo");
            DropColumn("dbo.FuelPurchase", "FinancialCustomerCode");
        }
        
        /// <summary>
        /// Reverses Up step by step; re-added columns come back without their earlier values, and
        /// the dropped new columns lose theirs.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.FuelPurchase", "FinancialCustomerCode", c => c.String());
            AddColumn("dbo.FuelPurchase", "CardNo", c => c.String(nullable: false));
            AddColumn("dbo.FuelPurchase", "ResellerName", c => c.String());
            AddColumn("dbo.FuelPurchase", "ResellerCode", c => c.String());
            AddColumn("dbo.FuelPurchase", "RID", c => c.String());
            AddColumn("dbo.FuelPurchase", "SalesTotalAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.FuelPurchase", "ViuType", c => c.String(nullable: false));
            AddColumn("dbo.FuelPurchase", "RetailOutletProvince", c => c.String(nullable: false));
            AddColumn("dbo.FuelPurchase", "RetailOutletName", c => c.String(nullable: false));
            AddColumn("dbo.FuelPurchase", "RetailOutletCode", c => c.String(nullable: false));
            AddColumn("dbo.FuelPurchase", "ShellReferenceNumber", c => c.String(nullable: false, maxLength: 50));
            // The foreign key and its index are removed before FuelProviderId is dropped, because
            // a column still bound by a constraint or index cannot be removed.
            DropForeignKey("dbo.FuelPurchase", "FuelProviderId", "dbo.FuelProvider");
            DropIndex("dbo.FuelPurchase", new[] { "FuelProviderId" });
            // Restores the earlier shapes: no length caps, and FuelName required again.
            AlterColumn("dbo.FuelPurchase", "DepartmentName", c => c.String(nullable: false));
            AlterColumn("dbo.FuelPurchase", "DepartmentCode", c => c.String(nullable: false));
            AlterColumn("dbo.FuelPurchase", "FuelName", c => c.String(nullable: false));
            DropColumn("dbo.FuelPurchase", "CustomerCode");
            DropColumn("dbo.FuelPurchase", "DeviceNumber");
            DropColumn("dbo.FuelPurchase", "TotalAmount");
            DropColumn("dbo.FuelPurchase", "VehicleIdentificationDeviceType");
            DropColumn("dbo.FuelPurchase", "StationProvince");
            DropColumn("dbo.FuelPurchase", "StationName");
            DropColumn("dbo.FuelPurchase", "StationCode");
            DropColumn("dbo.FuelPurchase", "FuelProviderReferenceNumber");
            DropColumn("dbo.FuelPurchase", "FuelProviderId");
            // Comes last because the provider table can only be dropped once no foreign key
            // references it.
            DropTable("dbo.FuelProvider");
        }
    }
}
