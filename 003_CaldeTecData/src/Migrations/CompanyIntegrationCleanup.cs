/*
 * An Entity Framework 6 migration that removes the company-integration data: the
 * TransportOrderIntegrationMapping, TransportOrderPrice and AllowedSaleOrderItem tables and the
 * UserMessage.TransportOrderPriceId column. Up tears down in dependency order: foreign keys, then
 * indexes, then the column and the tables. Down rebuilds the same schema in the reverse order:
 * tables and column first, then indexes, then the foreign keys that need both ends to exist. Down
 * restores structure only, so rows removed by Up are not brought back.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CompanyIntegrationCleanup : DbMigration
    {
        /// <summary>
        /// Applying this step deletes every row in the three tables and every value in the dropped
        /// column, with no copy kept anywhere.
        /// </summary>
        public override void Up()
        {
            // The foreign keys are removed by column name first, so that each index and table
            // dropped below has no constraint of its own left on it.
            DropForeignKey("dbo.TransportOrderIntegrationMapping", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.TransportOrderPrice", "CityId", "dbo.City");
            DropForeignKey("dbo.TransportOrderPrice", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.AllowedSaleOrderItem", "ApprovedByUserId", "dbo.User");
            DropForeignKey("dbo.AllowedSaleOrderItem", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.AllowedSaleOrderItem", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.AllowedSaleOrderItem", "LastCancelledByUserId", "dbo.User");
            DropForeignKey("dbo.AllowedSaleOrderItem", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.AllowedSaleOrderItem", "SelectedVehicleId", "dbo.TransportVehicle");
            // Each index is named by its single column, matching the one-column indexes that Down
            // creates, so the two methods stay exact inverses.
            DropIndex("dbo.TransportOrderIntegrationMapping", new[] { "TransportOrderId" });
            DropIndex("dbo.TransportOrderPrice", new[] { "TransportOrderId" });
            DropIndex("dbo.TransportOrderPrice", new[] { "CityId" });
            DropIndex("dbo.AllowedSaleOrderItem", new[] { "CompanyId" });
            DropIndex("dbo.AllowedSaleOrderItem", new[] { "CreatedByUserId" });
            DropIndex("dbo.AllowedSaleOrderItem", new[] { "ApprovedByUserId" });
            DropIndex("dbo.AllowedSaleOrderItem", new[] { "LastCancelledByUserId" });
            DropIndex("dbo.AllowedSaleOrderItem", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.AllowedSaleOrderItem", new[] { "SelectedVehicleId" });
            // This column lives on a table that stays, so it must be dropped by name; dropping the
            // TransportOrderPrice table does not remove it.
            DropColumn("dbo.UserMessage", "TransportOrderPriceId");
            // None of the three tables has a shown foreign key to another of the three, so their
            // drop order among themselves does not matter.
            DropTable("dbo.TransportOrderIntegrationMapping");
            DropTable("dbo.TransportOrderPrice");
            DropTable("dbo.AllowedSaleOrderItem");
        }
        
        /// <summary>
        /// The schema is rebuilt empty, and any code reading these tables after a rollback will
        /// find no rows until data is loaded again.
        /// </summary>
        public override void Down()
        {
            // Money and weight columns use precision 18 and scale 2, so a value keeps up to 16
            // digits before the point and 2 after. For example, 1234.567 is stored with only two
            // decimals. AllowedSaleOrderId is recreated as a plain int, with no index and no
            // foreign key.
            CreateTable(
                "dbo.AllowedSaleOrderItem",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AllowedSaleOrderId = c.Int(nullable: false),
                        CompanyId = c.Int(nullable: false),
                        ClientCode = c.String(maxLength: 200),
                        ClientName = c.String(maxLength: 200),
                        CarnetCode = c.String(maxLength: 200),
                        ProductCode = c.String(maxLength: 200),
                        ProductName = c.String(maxLength: 200),
                        Quantity = c.Decimal(nullable: false, precision: 18, scale: 2),
                        RemainingQuantity = c.Decimal(nullable: false, precision: 18, scale: 2),
                        ProductWeight = c.Decimal(nullable: false, precision: 18, scale: 2),
                        MinProductPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        MaxProductPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        UpdateTransportOrders = c.Boolean(),
                        CancelRemainingQuantity = c.Boolean(nullable: false),
                        ProductPrice = c.Decimal(precision: 18, scale: 2),
                        ProductPriceCurrencyType = c.Int(nullable: false),
                        ClientRemark = c.Decimal(precision: 18, scale: 2),
                        ProductRealUnitCode = c.String(maxLength: 200),
                        ProductPriceUnit = c.Int(),
                        CreatedByUserId = c.Int(nullable: false),
                        CreatedAt = c.DateTime(nullable: false),
                        ApprovedByUserId = c.Int(),
                        ApprovedAt = c.DateTime(),
                        IsApproved = c.Boolean(nullable: false),
                        IsCancelled = c.Boolean(nullable: false),
                        LastCancelledByUserId = c.Int(),
                        LastCancelledAt = c.DateTime(),
                        LastUpdatedByUserId = c.Int(),
                        LastUpdatedAt = c.DateTime(),
                        IsConfirmed = c.Boolean(nullable: false),
                        ConfirmedAt = c.DateTime(),
                        ConfirmedByUserCode = c.String(maxLength: 200),
                        SelectedVehicleId = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Only CarPrice is required among the prices. TrainPrice and IsVatIncluded are
            // nullable, so a row can leave both empty.
            CreateTable(
                "dbo.TransportOrderPrice",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportOrderId = c.Int(nullable: false),
                        CityId = c.Int(nullable: false),
                        PriceType = c.Int(nullable: false),
                        PriceCurrencyType = c.Int(nullable: false),
                        CarPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TrainPrice = c.Decimal(precision: 18, scale: 2),
                        IsVatIncluded = c.Boolean(),
                        BaWayBillWeight = c.Boolean(nullable: false),
                        BaWayBillWeightPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        AddedTransportPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        AddedTransportPriceCurrency = c.Boolean(nullable: false),
                        ActualWeightOfCargo = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CarWeightOfCargo = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id);
            
            // ObjectId is required but has no maxLength. With EF6 on SQL Server, a string column
            // without a length maps to nvarchar(max).
            CreateTable(
                "dbo.TransportOrderIntegrationMapping",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IntegratedClientOrgId = c.Int(nullable: false),
                        TransportOrderId = c.Int(nullable: false),
                        ObjectId = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The column comes back nullable, so existing UserMessage rows take null for it. Down
            // adds no index or key for it.
            AddColumn("dbo.UserMessage", "TransportOrderPriceId", c => c.Int());
            // The indexes are created before the foreign keys on the same columns, so the key
            // checks can look up the referenced column values through them.
            CreateIndex("dbo.AllowedSaleOrderItem", "SelectedVehicleId");
            CreateIndex("dbo.AllowedSaleOrderItem", "LastUpdatedByUserId");
            CreateIndex("dbo.AllowedSaleOrderItem", "LastCancelledByUserId");
            CreateIndex("dbo.AllowedSaleOrderItem", "ApprovedByUserId");
            CreateIndex("dbo.AllowedSaleOrderItem", "CreatedByUserId");
            CreateIndex("dbo.AllowedSaleOrderItem", "CompanyId");
            CreateIndex("dbo.TransportOrderPrice", "CityId");
            CreateIndex("dbo.TransportOrderPrice", "TransportOrderId");
            CreateIndex("dbo.TransportOrderIntegrationMapping", "TransportOrderId");
            // The keys are added last because each one needs both its own table and the referenced
            // table to exist.
            AddForeignKey("dbo.AllowedSaleOrderItem", "SelectedVehicleId", "dbo.TransportVehicle", "Id");
            AddForeignKey("dbo.AllowedSaleOrderItem", "LastUpdatedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.AllowedSaleOrderItem", "LastCancelledByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.AllowedSaleOrderItem", "CreatedByUserId", "dbo.User", "Id");
            // With cascadeDelete, deleting a Company also deletes its AllowedSaleOrderItem rows.
            // The keys to User and TransportVehicle have no cascade, so deleting a referenced user
            // or vehicle fails while items still point to it.
            AddForeignKey("dbo.AllowedSaleOrderItem", "CompanyId", "dbo.Company", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AllowedSaleOrderItem", "ApprovedByUserId", "dbo.User", "Id");
            // Deleting a TransportOrder also removes its price rows here and its mapping rows
            // below, through cascadeDelete. Deleting a City that prices still use fails instead.
            AddForeignKey("dbo.TransportOrderPrice", "TransportOrderId", "dbo.TransportOrder", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TransportOrderPrice", "CityId", "dbo.City", "Id");
            AddForeignKey("dbo.TransportOrderIntegrationMapping", "TransportOrderId", "dbo.TransportOrder", "Id", cascadeDelete: true);
        }
    }
}
