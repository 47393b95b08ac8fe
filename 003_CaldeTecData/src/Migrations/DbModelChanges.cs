/*
 * Rolls the database schema back by undoing this migration with Entity Framework 6 Code First
 * operations, all issued from the Down override. It first recreates four tables and four Trailer
 * date columns. It then removes the foreign keys and indexes that depend on the tables and columns
 * about to go, makes TransportVehicleWage.RegionId non-nullable again, and drops those columns and
 * tables. Last, it gives the recreated tables their indexes and foreign keys. Each call adds an
 * operation to a list that EF turns into SQL when Down runs, so the order of the calls is the
 * order of the SQL statements.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace CaldeTec.Data.Migrations
{
    public sealed partial class DbModelChanges : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Runs when the database is migrated to a target before this migration. The order of the
        /// steps is fixed by dependencies. SQL Server will not drop a column or table while a
        /// foreign key or index still refers to it. So every DropForeignKey and DropIndex for an
        /// object must come before the DropColumn or DropTable that removes it. Moving a drop above
        /// its constraint removal makes that statement fail at run time.
        /// </summary>
        public override void Down()
        {
            // Join table whose primary key is the pair of its two columns. Each vehicle and
            // destination pair can occur once: inserting (3, 7) a second time is rejected. The
            // indexes and cascading foreign keys for both columns are added at the end of Down,
            // once every other change has been issued.
            CreateTable(
                "dbo.TransportVehicleDestinationMapping",
                c => new
                    {
                        TransportVehicle_Id = c.Int(nullable: false),
                        TransportDestination_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TransportVehicle_Id, t.TransportDestination_Id });

            // The Id is an identity column, so the database assigns it on insert. WageId gets an
            // index and a foreign key to TransportVehicleWage near the end of this method. That
            // table is only altered here, never dropped, so the key can refer to it.
            CreateTable(
                "dbo.TransportVehicleWagePallet",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WageId = c.Int(nullable: false),
                        PalletCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);

            // Every column but ResultMessage is declared non-nullable, so each history row must
            // name an order, a destination material, a user, a date and a result code.
            // ResultMessage is a plain c.String() with no length or nullability given.
            CreateTable(
                "dbo.TransportOrderUetdsHistory",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportOrderId = c.Int(nullable: false),
                        TransportRequestDestinationMaterialId = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        ResultCode = c.Int(nullable: false),
                        ResultMessage = c.String(),
                    })
                .PrimaryKey(t => t.Id);

            // Same shape as the wage pallet table: an identity Id plus a required foreign-key
            // column and a pallet count. VehicleTypeId is indexed and linked to
            // TransportVehicleType at the end of Down.
            CreateTable(
                "dbo.TransportVehicleTypePallet",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        VehicleTypeId = c.Int(nullable: false),
                        PalletCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);

            // The four Trailer date columns are declared without nullable: false. Existing Trailer
            // rows therefore need no value for them, and they are added without a default.
            AddColumn("dbo.Trailer", "CommodityEndDate", c => c.DateTime());
            AddColumn("dbo.Trailer", "InsuranceEndDate", c => c.DateTime());
            AddColumn("dbo.Trailer", "KaskoEndDate", c => c.DateTime());
            AddColumn("dbo.Trailer", "InspectionEndDate", c => c.DateTime());
            // Foreign keys are removed by dependent table, column and principal table. EF6 builds
            // the constraint name from these three values, for example
            // FK_dbo.CompanyApi_dbo.User_LastUpdatedByUserId. The names in the database must match
            // that pattern for these calls to find the constraints.
            DropForeignKey("dbo.CompanyApi", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.CompanyApi", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.CompanyApi", "CompanyId", "dbo.Company");
            // CustomerRateCard points at thirteen other tables. All of its keys are dropped here
            // so that the later DropTable calls can remove it and, afterwards, the TransferType
            // and PriceType tables it refers to.
            DropForeignKey("dbo.CustomerRateCard", "TransportVehicleTypeId", "dbo.TransportVehicleType");
            DropForeignKey("dbo.CustomerRateCard", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory");
            DropForeignKey("dbo.CustomerRateCard", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.CustomerRateCard", "TransferTypeId", "dbo.TransferType");
            // TransferType itself refers to BonusType. This key must be gone before TransferType's
            // index is dropped and the table is removed.
            DropForeignKey("dbo.TransferType", "BonusTypeId", "dbo.BonusType");
            DropForeignKey("dbo.CustomerRateCard", "TownId", "dbo.Town");
            DropForeignKey("dbo.CustomerRateCard", "PriceTypeId", "dbo.PriceType");
            DropForeignKey("dbo.CustomerRateCard", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.CustomerRateCard", "CustomerId", "dbo.Customer");
            DropForeignKey("dbo.CustomerRateCard", "CurrencyId", "dbo.Currency");
            DropForeignKey("dbo.CustomerRateCard", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.CustomerRateCard", "CountryId", "dbo.Country");
            DropForeignKey("dbo.CustomerRateCard", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.CustomerRateCard", "CityId", "dbo.City");
            // CustomerInvoiceItem refers to CustomerInvoice, and CustomerInvoice refers to
            // CustomerClearance and AccountingSoftwareStatus. Removing these keys breaks the
            // chain, so the later DropTable calls for all four tables are not blocked by
            // references among them.
            DropForeignKey("dbo.CustomerInvoiceItem", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.CustomerInvoiceItem", "CustomerInvoiceId", "dbo.CustomerInvoice");
            DropForeignKey("dbo.CustomerInvoice", "InvoiceCreatedByUserId", "dbo.User");
            DropForeignKey("dbo.CustomerInvoice", "CustomerClearanceId", "dbo.CustomerClearance");
            DropForeignKey("dbo.CustomerInvoice", "AccountingSoftwareStatusId", "dbo.AccountingSoftwareStatus");
            DropForeignKey("dbo.CustomerInvoiceItem", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.CustomerClearance", "UnitOfMeasureId", "dbo.UnitOfMeasure");
            // The three CustomerClearance link tables use columns named with an _Id suffix. Their
            // keys to CustomerClearance, TransportDestination, TransportOrder and Region are
            // dropped here, and their indexes are the first ones removed below. After that the
            // link tables and CustomerClearance can be dropped.
            DropForeignKey("dbo.CustomerClearanceWarehouse", "TransportDestination_Id", "dbo.TransportDestination");
            DropForeignKey("dbo.CustomerClearanceWarehouse", "CustomerClearance_Id", "dbo.CustomerClearance");
            DropForeignKey("dbo.CustomerClearanceTransportOrder", "TransportOrder_Id", "dbo.TransportOrder");
            DropForeignKey("dbo.CustomerClearanceTransportOrder", "CustomerClearance_Id", "dbo.CustomerClearance");
            DropForeignKey("dbo.CustomerClearanceRegion", "Region_Id", "dbo.Region");
            DropForeignKey("dbo.CustomerClearanceRegion", "CustomerClearance_Id", "dbo.CustomerClearance");
            DropForeignKey("dbo.CustomerClearance", "CustomerId", "dbo.Customer");
            DropForeignKey("dbo.CustomerClearance", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.CustomerClearance", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.CustomerClearance", "ApprovedByUserId", "dbo.User");
            DropForeignKey("dbo.AccountingSoftwareStatus", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.AccountingSoftwareStatus", "CreatedByUserId", "dbo.User");
            // TransportVehicleExpense is dropped later as a whole table. Its six keys, including
            // those to Trailer, TransportVehicle and TransportOrder, must go first.
            DropForeignKey("dbo.TransportVehicleExpense", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleExpense", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.TransportVehicleExpense", "TrailerId", "dbo.Trailer");
            DropForeignKey("dbo.TransportVehicleExpense", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleExpense", "ExpenseTypeId", "dbo.ExpenseType");
            DropForeignKey("dbo.TransportVehicleExpense", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.FormulaMathOperator", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.FormulaMathOperator", "CreatedByUserId", "dbo.User");
            // Formula and FormulaMathOperator keys are removed in full because both tables are
            // dropped later.
            DropForeignKey("dbo.Formula", "TransportVehicleTypeId", "dbo.TransportVehicleType");
            DropForeignKey("dbo.Formula", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.Formula", "RegionId", "dbo.Region");
            DropForeignKey("dbo.Formula", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.Formula", "CreatedByUserId", "dbo.User");
            // The fuel tables FuelQueryQueue, FuelPurchase and FuelPriceFromCustomer are dropped
            // as tables. FuelConsumptionRate only loses columns. Its four keys here match the four
            // columns removed from it further down.
            DropForeignKey("dbo.FuelQueryQueue", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.FuelQueryQueue", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.FuelQueryQueue", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.FuelPurchase", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.FuelPurchase", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.FuelPurchase", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.FuelPurchase", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.FuelPurchase", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.FuelPriceFromCustomer", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.FuelPriceFromCustomer", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.FuelPriceFromCustomer", "CustomerId", "dbo.Customer");
            DropForeignKey("dbo.FuelPriceFromCustomer", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.FuelPriceFromCustomer", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.FuelConsumptionRate", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory");
            DropForeignKey("dbo.FuelConsumptionRate", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.FuelConsumptionRate", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.FuelConsumptionRate", "CustomerId", "dbo.Customer");
            // BonusAmount keeps its table but loses the TownId, MaterialProductGroupId,
            // LastUpdatedByUserId and CityId columns. Each of those columns has its key dropped
            // here and its index dropped below, before its DropColumn.
            DropForeignKey("dbo.BonusAmount", "TownId", "dbo.Town");
            DropForeignKey("dbo.BonusAmount", "MaterialProductGroupId", "dbo.MaterialProductGroup");
            DropForeignKey("dbo.BonusAmount", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.BonusAmount", "CityId", "dbo.City");
            // TransportVehicleWage loses its TransportVehicleCategoryId and TransportVehicleId
            // keys before those columns are dropped. The TransportVehicleCategory key to
            // TransportVehicleClass follows because both category and class tables are removed.
            DropForeignKey("dbo.TransportVehicleWage", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory");
            DropForeignKey("dbo.TransportVehicleWage", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleCategory", "TransportVehicleClassId", "dbo.TransportVehicleClass");
            DropForeignKey("dbo.TransportVehicleCategory", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleCategory", "AddedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleTollType", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleTollType", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleOwnershipType", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleOwnershipType", "CreatedByUserId", "dbo.User");
            // Each TransportVehicleClearance link table has its key to TransportVehicleClearance
            // and to its other side removed. This must happen before TransportVehicleClearance
            // itself can be dropped.
            DropForeignKey("dbo.TransportVehicleClearanceWarehouse", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouse", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouse", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouse", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrder", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrder", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrder", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrder", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceRegion", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceRegion", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceRegion", "RegionId", "dbo.Region");
            DropForeignKey("dbo.TransportVehicleClearanceRegion", "CreatedByUserId", "dbo.User");
            // The clearance balance tables form a chain. The detail table refers to the balance
            // table, and the balance table refers to the clearance, vehicle, current account and
            // unit of measure. Dropping the detail-to-balance key first means the balance table's
            // keys can be removed without the detail table still pointing at it.
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "TransportVehicleClearanceBalanceId", "dbo.TransportVehicleClearanceBalance");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "UnitOfMeasureId", "dbo.UnitOfMeasure");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearance", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearance", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleClearance", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearance", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.TransportVehicleClearance", "ApprovedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "CurrentAccountId", "dbo.CurrentAccount");
            // CurrentAccount survives, but its LastUpdatedByUserId column is dropped below. Its
            // key to User must go first, followed by its index. Only then does DropColumn succeed.
            DropForeignKey("dbo.CurrentAccount", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "ApprovedByUserId", "dbo.User");
            // The balance detail table also refers to Promotion and FormulaParameter. These keys
            // are dropped before Promotion's and FormulaParameter's own keys, so both tables are
            // free of incoming references when they are dropped.
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "PromotionId", "dbo.Promotion");
            DropForeignKey("dbo.Promotion", "TransportVehicleTypeId", "dbo.TransportVehicleType");
            DropForeignKey("dbo.Promotion", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.Promotion", "RegionId", "dbo.Region");
            DropForeignKey("dbo.Promotion", "MaterialProductGroupId", "dbo.MaterialProductGroup");
            // MaterialProductGroup is referenced by Promotion and BonusAmount, and those keys are
            // dropped earlier. Its own keys, including the one to UETDSLoadType, must also be gone
            // before it and UETDSLoadType are dropped.
            DropForeignKey("dbo.MaterialProductGroup", "UnitOfMeasureId", "dbo.UnitOfMeasure");
            DropForeignKey("dbo.MaterialProductGroup", "UETDSLoadTypeId", "dbo.UETDSLoadType");
            DropForeignKey("dbo.MaterialProductGroup", "MaterialGroupId", "dbo.MaterialGroup");
            DropForeignKey("dbo.MaterialProductGroup", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.MaterialProductGroup", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.Promotion", "LastUpdatedByUserId", "dbo.User");
            // The column name is passed exactly as the column is named, CreadtedByUserId. The
            // generated constraint name depends on it, and so does the matching index name
            // IX_CreadtedByUserId below.
            DropForeignKey("dbo.Promotion", "CreadtedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "FormulaParameterId", "dbo.FormulaParameter");
            DropForeignKey("dbo.FormulaParameter", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.FormulaParameter", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.FormulaParameter", "RegionId", "dbo.Region");
            DropForeignKey("dbo.FormulaParameter", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.FormulaParameter", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "CreatedByUserId", "dbo.User");
            // FreightPrice is dropped as a table, so every key from it to vehicle type,
            // destination, currency and user is removed.
            DropForeignKey("dbo.FreightPrice", "TransportVehicleTypeId", "dbo.TransportVehicleType");
            DropForeignKey("dbo.FreightPrice", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.FreightPrice", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.FreightPrice", "CurrencyId", "dbo.Currency");
            DropForeignKey("dbo.FreightPrice", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSLoadType", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSLoadType", "CreatedByUserId", "dbo.User");
            // The UETDS notification tables refer to one another. History refers to status, load
            // info and notification. Load info refers to notification and status. Notification
            // refers to status. Dropping the keys from the referring side first clears every link
            // among them before any of the tables is removed.
            DropForeignKey("dbo.UETDSTransportNotificationHistory", "UETDSTransportNotificationStatusId", "dbo.UETDSTransportNotificationStatus");
            DropForeignKey("dbo.UETDSTransportNotificationHistory", "UETDSTransportNotificationLoadInfoId", "dbo.UETDSTransportNotificationLoadInfo");
            DropForeignKey("dbo.UETDSTransportNotificationLoadInfo", "UETDSTransportNotificationStatusId", "dbo.UETDSTransportNotificationStatus");
            DropForeignKey("dbo.UETDSTransportNotificationLoadInfo", "UETDSTransportNotificationId", "dbo.UETDSTransportNotification");
            DropForeignKey("dbo.UETDSTransportNotificationLoadInfo", "TransportOrderVehicleMaterialId", "dbo.TransportOrderVehicleMaterial");
            DropForeignKey("dbo.UETDSTransportNotificationLoadInfo", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotificationLoadInfo", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotificationHistory", "UETDSTransportNotificationId", "dbo.UETDSTransportNotification");
            DropForeignKey("dbo.UETDSTransportNotification", "UETDSTransportNotificationStatusId", "dbo.UETDSTransportNotificationStatus");
            DropForeignKey("dbo.UETDSTransportNotificationStatus", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotificationStatus", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotification", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.UETDSTransportNotification", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.UETDSTransportNotification", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotification", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotification", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.UETDSTransportNotificationHistory", "TransportOrderVehicleMaterialId", "dbo.TransportOrderVehicleMaterial");
            DropForeignKey("dbo.UETDSTransportNotificationHistory", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotificationHistory", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotificationCancelCode", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.UETDSTransportNotificationCancelCode", "CreatedByUserId", "dbo.User");
            // TransportVehicle stays, but it refers to TransportVehicleStatus, which is dropped
            // below. This key and its index on TransportVehicle must be removed before that
            // DropTable. The same applies to the daily out-of-service table's key to the status
            // table.
            DropForeignKey("dbo.TransportVehicle", "TransportVehicleStatusId", "dbo.TransportVehicleStatus");
            DropForeignKey("dbo.TransportVehicleDailyOutOfService", "TransportVehicleStatusId", "dbo.TransportVehicleStatus");
            DropForeignKey("dbo.TransportVehicleStatus", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleStatus", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleDailyOutOfService", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleDailyOutOfService", "LastUpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleDailyOutOfService", "CreatedByUserId", "dbo.User");
            // TransportVehicleDestination is removed as a table, including its AssignmentUserId
            // key to User. The recreated mapping table at the top of Down takes the vehicle and
            // destination pair in its place.
            DropForeignKey("dbo.TransportVehicleDestination", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleDestination", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportVehicleDestination", "AssignmentUserId", "dbo.User");
            // This is a self-reference from TransportDestination to itself. It is dropped before
            // the index and the ParentTransportDestinationId column, which are removed further
            // down.
            DropForeignKey("dbo.TransportDestination", "ParentTransportDestinationId", "dbo.TransportDestination");
            // Indexes are named by EF6 as IX_ followed by the column names joined with
            // underscores, for example IX_TransportDestination_Id. Each one that sits on a column
            // or table dropped below has to be removed before that drop.
            DropIndex("dbo.CustomerClearanceWarehouse", new[] { "TransportDestination_Id" });
            DropIndex("dbo.CustomerClearanceWarehouse", new[] { "CustomerClearance_Id" });
            DropIndex("dbo.CustomerClearanceTransportOrder", new[] { "TransportOrder_Id" });
            DropIndex("dbo.CustomerClearanceTransportOrder", new[] { "CustomerClearance_Id" });
            DropIndex("dbo.CustomerClearanceRegion", new[] { "Region_Id" });
            DropIndex("dbo.CustomerClearanceRegion", new[] { "CustomerClearance_Id" });
            DropIndex("dbo.CompanyApi", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.CompanyApi", new[] { "CreatedByUserId" });
            DropIndex("dbo.CompanyApi", new[] { "CompanyId" });
            // An index sits on a column, so dropping this one lets the TransferType table be
            // dropped with no dependent index. The same holds for each index on the tables removed
            // later.
            DropIndex("dbo.TransferType", new[] { "BonusTypeId" });
            DropIndex("dbo.CustomerRateCard", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.CustomerRateCard", new[] { "CreatedByUserId" });
            DropIndex("dbo.CustomerRateCard", new[] { "TownId" });
            DropIndex("dbo.CustomerRateCard", new[] { "CityId" });
            DropIndex("dbo.CustomerRateCard", new[] { "CountryId" });
            DropIndex("dbo.CustomerRateCard", new[] { "CompanyId" });
            DropIndex("dbo.CustomerRateCard", new[] { "CurrencyId" });
            DropIndex("dbo.CustomerRateCard", new[] { "PriceTypeId" });
            DropIndex("dbo.CustomerRateCard", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.CustomerRateCard", new[] { "TransportVehicleCategoryId" });
            DropIndex("dbo.CustomerRateCard", new[] { "TransportDestinationId" });
            DropIndex("dbo.CustomerRateCard", new[] { "CustomerId" });
            DropIndex("dbo.CustomerRateCard", new[] { "TransferTypeId" });
            DropIndex("dbo.CustomerInvoice", new[] { "AccountingSoftwareStatusId" });
            DropIndex("dbo.CustomerInvoice", new[] { "InvoiceCreatedByUserId" });
            DropIndex("dbo.CustomerInvoice", new[] { "CustomerClearanceId" });
            DropIndex("dbo.CustomerInvoiceItem", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.CustomerInvoiceItem", new[] { "CreatedByUserId" });
            DropIndex("dbo.CustomerInvoiceItem", new[] { "CustomerInvoiceId" });
            DropIndex("dbo.CustomerClearance", new[] { "ApprovedByUserId" });
            DropIndex("dbo.CustomerClearance", new[] { "CreatedByUserId" });
            DropIndex("dbo.CustomerClearance", new[] { "UnitOfMeasureId" });
            DropIndex("dbo.CustomerClearance", new[] { "CustomerId" });
            DropIndex("dbo.CustomerClearance", new[] { "CompanyId" });
            DropIndex("dbo.AccountingSoftwareStatus", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.AccountingSoftwareStatus", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleExpense", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportVehicleExpense", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleExpense", new[] { "TrailerId" });
            DropIndex("dbo.TransportVehicleExpense", new[] { "TransportVehicleId" });
            DropIndex("dbo.TransportVehicleExpense", new[] { "TransportOrderId" });
            DropIndex("dbo.TransportVehicleExpense", new[] { "ExpenseTypeId" });
            DropIndex("dbo.FormulaMathOperator", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.FormulaMathOperator", new[] { "CreatedByUserId" });
            DropIndex("dbo.Formula", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.Formula", new[] { "CreatedByUserId" });
            DropIndex("dbo.Formula", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.Formula", new[] { "RegionId" });
            DropIndex("dbo.Formula", new[] { "TransportDestinationId" });
            DropIndex("dbo.FuelQueryQueue", new[] { "CompanyId" });
            DropIndex("dbo.FuelQueryQueue", new[] { "TransportOrderId" });
            DropIndex("dbo.FuelQueryQueue", new[] { "TransportVehicleId" });
            DropIndex("dbo.FuelPurchase", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.FuelPurchase", new[] { "CreatedByUserId" });
            DropIndex("dbo.FuelPurchase", new[] { "CompanyId" });
            DropIndex("dbo.FuelPurchase", new[] { "TransportOrderId" });
            DropIndex("dbo.FuelPurchase", new[] { "TransportVehicleId" });
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "CreatedByUserId" });
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "TransportDestinationId" });
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "CustomerId" });
            DropIndex("dbo.FuelPriceFromCustomer", new[] { "CompanyId" });
            DropIndex("dbo.FuelConsumptionRate", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.FuelConsumptionRate", new[] { "CustomerId" });
            DropIndex("dbo.FuelConsumptionRate", new[] { "TransportVehicleId" });
            DropIndex("dbo.FuelConsumptionRate", new[] { "TransportVehicleCategoryId" });
            DropIndex("dbo.BonusAmount", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.BonusAmount", new[] { "TownId" });
            DropIndex("dbo.BonusAmount", new[] { "CityId" });
            DropIndex("dbo.BonusAmount", new[] { "MaterialProductGroupId" });
            // The RegionId index is dropped even though that column stays. The AlterColumn below
            // cannot change a column that an index depends on. The index is recreated after the
            // alter, near the end of Down.
            DropIndex("dbo.TransportVehicleWage", new[] { "TransportVehicleId" });
            DropIndex("dbo.TransportVehicleWage", new[] { "TransportVehicleCategoryId" });
            DropIndex("dbo.TransportVehicleWage", new[] { "RegionId" });
            DropIndex("dbo.TransportVehicleCategory", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportVehicleCategory", new[] { "AddedByUserId" });
            DropIndex("dbo.TransportVehicleCategory", new[] { "TransportVehicleClassId" });
            DropIndex("dbo.TransportVehicleTollType", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportVehicleTollType", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleOwnershipType", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportVehicleOwnershipType", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceWarehouse", new[] { "UpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceWarehouse", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceWarehouse", new[] { "TransportVehicleClearanceId" });
            DropIndex("dbo.TransportVehicleClearanceWarehouse", new[] { "TransportDestinationId" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrder", new[] { "UpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrder", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrder", new[] { "TransportVehicleClearanceId" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrder", new[] { "TransportOrderId" });
            DropIndex("dbo.TransportVehicleClearanceRegion", new[] { "UpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceRegion", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceRegion", new[] { "TransportVehicleClearanceId" });
            DropIndex("dbo.TransportVehicleClearanceRegion", new[] { "RegionId" });
            DropIndex("dbo.TransportVehicleClearance", new[] { "UpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearance", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearance", new[] { "ApprovedByUserId" });
            DropIndex("dbo.TransportVehicleClearance", new[] { "TransportVehicleId" });
            DropIndex("dbo.TransportVehicleClearance", new[] { "CompanyId" });
            // This index is the last object depending on CurrentAccount.LastUpdatedByUserId. Its
            // key to User was dropped above, so the DropColumn for it can now run.
            DropIndex("dbo.CurrentAccount", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "UpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "ApprovedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "UnitOfMeasureId" });
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "CurrentAccountId" });
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "TransportVehicleId" });
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "TransportVehicleClearanceId" });
            DropIndex("dbo.MaterialProductGroup", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.MaterialProductGroup", new[] { "CreatedByUserId" });
            DropIndex("dbo.MaterialProductGroup", new[] { "UnitOfMeasureId" });
            DropIndex("dbo.MaterialProductGroup", new[] { "UETDSLoadTypeId" });
            DropIndex("dbo.MaterialProductGroup", new[] { "MaterialGroupId" });
            DropIndex("dbo.Promotion", new[] { "LastUpdatedByUserId" });
            // This index name follows the column spelling CreadtedByUserId. It is dropped before
            // the Promotion table is removed.
            DropIndex("dbo.Promotion", new[] { "CreadtedByUserId" });
            DropIndex("dbo.Promotion", new[] { "TransportVehicleId" });
            DropIndex("dbo.Promotion", new[] { "MaterialProductGroupId" });
            DropIndex("dbo.Promotion", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.Promotion", new[] { "RegionId" });
            DropIndex("dbo.FormulaParameter", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.FormulaParameter", new[] { "CreatedByUserId" });
            DropIndex("dbo.FormulaParameter", new[] { "TransportDestinationId" });
            DropIndex("dbo.FormulaParameter", new[] { "RegionId" });
            DropIndex("dbo.FormulaParameter", new[] { "TransportVehicleId" });
            DropIndex("dbo.TransportVehicleClearanceBalanceDetail", new[] { "UpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceBalanceDetail", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceBalanceDetail", new[] { "PromotionId" });
            DropIndex("dbo.TransportVehicleClearanceBalanceDetail", new[] { "FormulaParameterId" });
            DropIndex("dbo.TransportVehicleClearanceBalanceDetail", new[] { "TransportVehicleClearanceBalanceId" });
            DropIndex("dbo.FreightPrice", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.FreightPrice", new[] { "CreatedByUserId" });
            DropIndex("dbo.FreightPrice", new[] { "CurrencyId" });
            DropIndex("dbo.FreightPrice", new[] { "TransportDestinationId" });
            DropIndex("dbo.FreightPrice", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.UETDSLoadType", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.UETDSLoadType", new[] { "CreatedByUserId" });
            DropIndex("dbo.UETDSTransportNotificationLoadInfo", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.UETDSTransportNotificationLoadInfo", new[] { "CreatedByUserId" });
            DropIndex("dbo.UETDSTransportNotificationLoadInfo", new[] { "UETDSTransportNotificationStatusId" });
            DropIndex("dbo.UETDSTransportNotificationLoadInfo", new[] { "TransportOrderVehicleMaterialId" });
            DropIndex("dbo.UETDSTransportNotificationLoadInfo", new[] { "UETDSTransportNotificationId" });
            DropIndex("dbo.UETDSTransportNotificationStatus", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.UETDSTransportNotificationStatus", new[] { "CreatedByUserId" });
            DropIndex("dbo.UETDSTransportNotification", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.UETDSTransportNotification", new[] { "CreatedByUserId" });
            DropIndex("dbo.UETDSTransportNotification", new[] { "UETDSTransportNotificationStatusId" });
            DropIndex("dbo.UETDSTransportNotification", new[] { "TransportVehicleId" });
            DropIndex("dbo.UETDSTransportNotification", new[] { "TransportOrderId" });
            DropIndex("dbo.UETDSTransportNotification", new[] { "CompanyId" });
            DropIndex("dbo.UETDSTransportNotificationHistory", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.UETDSTransportNotificationHistory", new[] { "CreatedByUserId" });
            DropIndex("dbo.UETDSTransportNotificationHistory", new[] { "UETDSTransportNotificationStatusId" });
            DropIndex("dbo.UETDSTransportNotificationHistory", new[] { "TransportOrderVehicleMaterialId" });
            DropIndex("dbo.UETDSTransportNotificationHistory", new[] { "UETDSTransportNotificationLoadInfoId" });
            DropIndex("dbo.UETDSTransportNotificationHistory", new[] { "UETDSTransportNotificationId" });
            DropIndex("dbo.UETDSTransportNotificationCancelCode", new[] { "UpdatedByUserId" });
            DropIndex("dbo.UETDSTransportNotificationCancelCode", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleStatus", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportVehicleStatus", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleDailyOutOfService", new[] { "LastUpdatedByUserId" });
            DropIndex("dbo.TransportVehicleDailyOutOfService", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleDailyOutOfService", new[] { "TransportVehicleStatusId" });
            DropIndex("dbo.TransportVehicleDailyOutOfService", new[] { "TransportVehicleId" });
            DropIndex("dbo.TransportVehicleDestination", new[] { "AssignmentUserId" });
            DropIndex("dbo.TransportVehicleDestination", new[] { "TransportDestinationId" });
            DropIndex("dbo.TransportVehicleDestination", new[] { "TransportVehicleId" });
            // This index belongs to TransportVehicle.TransportVehicleStatusId. Its key was dropped
            // above, so the index no longer serves a foreign key when TransportVehicleStatus is
            // removed.
            DropIndex("dbo.TransportVehicle", new[] { "TransportVehicleStatusId" });
            DropIndex("dbo.TransportDestination", new[] { "ParentTransportDestinationId" });
            // The column becomes non-nullable. Any TransportVehicleWage row whose RegionId is NULL
            // makes this statement fail, so such rows must be given a region before rolling back.
            AlterColumn("dbo.TransportVehicleWage", "RegionId", c => c.Int(nullable: false));
            // Dropping these columns deletes the values stored in them for every CurrentAccount
            // row. Rolling forward again recreates the columns but not the data. Only
            // LastUpdatedByUserId had a key and index, and both were removed above.
            DropColumn("dbo.CurrentAccount", "LastUpdatedByUserId");
            DropColumn("dbo.CurrentAccount", "PaymentTerm");
            DropColumn("dbo.CurrentAccount", "Birthdate");
            DropColumn("dbo.CurrentAccount", "Email");
            DropColumn("dbo.CurrentAccount", "MobilePhone");
            DropColumn("dbo.CurrentAccount", "Phone");
            DropColumn("dbo.CurrentAccount", "CityName");
            DropColumn("dbo.CurrentAccount", "CityCode");
            DropColumn("dbo.CurrentAccount", "TownName");
            DropColumn("dbo.CurrentAccount", "TownCode");
            DropColumn("dbo.CurrentAccount", "PostalCode");
            DropColumn("dbo.CurrentAccount", "Address2");
            DropColumn("dbo.CurrentAccount", "Address1");
            DropColumn("dbo.CurrentAccount", "IsContracted");
            DropColumn("dbo.CurrentAccount", "Gender");
            DropColumn("dbo.CurrentAccount", "NationalId");
            // FuelConsumptionRate loses its vehicle, category, customer and user links along with
            // three additional-rate columns. The linked columns had their keys and indexes removed
            // first, so each drop here succeeds.
            DropColumn("dbo.FuelConsumptionRate", "LastUpdatedByUserId");
            DropColumn("dbo.FuelConsumptionRate", "CustomerId");
            DropColumn("dbo.FuelConsumptionRate", "TrailerAdditionalRate");
            DropColumn("dbo.FuelConsumptionRate", "ThirdAxleAdditionalRate");
            DropColumn("dbo.FuelConsumptionRate", "SecondAxleAdditionalRate");
            DropColumn("dbo.FuelConsumptionRate", "TransportVehicleId");
            DropColumn("dbo.FuelConsumptionRate", "TransportVehicleCategoryId");
            // For each BonusAmount column dropped here, both its key and its index were removed
            // above. If either is still present, SQL Server reports the dependency and the
            // migration stops.
            DropColumn("dbo.BonusAmount", "LastUpdatedByUserId");
            DropColumn("dbo.BonusAmount", "TownId");
            DropColumn("dbo.BonusAmount", "CityId");
            DropColumn("dbo.BonusAmount", "MaterialProductGroupId");
            // EffectiveDate has no key or index and can be dropped directly. TransportVehicleId
            // and TransportVehicleCategoryId are cleared of their keys and indexes above, while
            // RegionId stays and keeps the non-nullable type set just before.
            DropColumn("dbo.TransportVehicleWage", "EffectiveDate");
            DropColumn("dbo.TransportVehicleWage", "TransportVehicleId");
            DropColumn("dbo.TransportVehicleWage", "TransportVehicleCategoryId");
            // These single columns on Trailer, TransportOrder and Customer have no key or index
            // touched in this method, so each is dropped directly.
            DropColumn("dbo.Trailer", "Comment");
            DropColumn("dbo.TransportOrder", "TollFee");
            DropColumn("dbo.Customer", "CustomerAccountCode");
            // This column lost its self-referencing key and its index above. Its values, which
            // link each destination to a parent destination, are lost here.
            DropColumn("dbo.TransportDestination", "ParentTransportDestinationId");
            DropColumn("dbo.TransportDestination", "CustomerLocationCode");
            // Every foreign key from or to these tables was dropped above. Dropping a table
            // removes all of its rows.
            DropTable("dbo.CustomerClearanceWarehouse");
            DropTable("dbo.CustomerClearanceTransportOrder");
            DropTable("dbo.CustomerClearanceRegion");
            DropTable("dbo.CompanyApi");
            DropTable("dbo.TransferType");
            // PriceType is only referenced from CustomerRateCard, whose key to it was dropped
            // above. So PriceType can go before CustomerRateCard does.
            DropTable("dbo.PriceType");
            DropTable("dbo.CustomerRateCard");
            DropTable("dbo.CustomerInvoice");
            DropTable("dbo.CustomerInvoiceItem");
            DropTable("dbo.CustomerClearance");
            DropTable("dbo.AccountingSoftwareStatus");
            DropTable("dbo.TransportVehicleExpense");
            DropTable("dbo.FormulaMathOperator");
            DropTable("dbo.Formula");
            DropTable("dbo.FuelQueryQueue");
            DropTable("dbo.FuelPurchase");
            DropTable("dbo.FuelPriceFromCustomer");
            // TransportVehicleClass is referenced by TransportVehicleCategory. That key is already
            // gone, so the class table can be dropped ahead of the category table.
            DropTable("dbo.TransportVehicleClass");
            DropTable("dbo.TransportVehicleCategory");
            DropTable("dbo.TransportVehicleTollType");
            DropTable("dbo.TransportVehicleOwnershipType");
            DropTable("dbo.TransportVehicleClearanceWarehouse");
            DropTable("dbo.TransportVehicleClearanceTransportOrder");
            DropTable("dbo.TransportVehicleClearanceRegion");
            // TransportVehicleClearance has its link tables dropped just above. The balance table
            // and its details follow. All references between these tables were removed with their
            // foreign keys earlier in Down.
            DropTable("dbo.TransportVehicleClearance");
            DropTable("dbo.TransportVehicleClearanceBalance");
            DropTable("dbo.MaterialProductGroup");
            DropTable("dbo.Promotion");
            DropTable("dbo.FormulaParameter");
            DropTable("dbo.TransportVehicleClearanceBalanceDetail");
            DropTable("dbo.FreightPrice");
            // The UETDS tables are dropped after MaterialProductGroup, whose key to UETDSLoadType
            // was removed above.
            DropTable("dbo.UETDSLoadType");
            DropTable("dbo.UETDSTransportNotificationLoadInfo");
            DropTable("dbo.UETDSTransportNotificationStatus");
            DropTable("dbo.UETDSTransportNotification");
            DropTable("dbo.UETDSTransportNotificationHistory");
            DropTable("dbo.UETDSTransportNotificationCancelCode");
            DropTable("dbo.TransportVehicleStatus");
            DropTable("dbo.TransportVehicleDailyOutOfService");
            // This is the last table removed. Its vehicle and destination pairs are not copied
            // into the recreated mapping table, which starts empty.
            DropTable("dbo.TransportVehicleDestination");
            // The indexes for the tables created at the top of Down are added only now, after all
            // drops. EF6 names each one IX_ followed by its column, for example
            // IX_TransportVehicle_Id.
            CreateIndex("dbo.TransportVehicleDestinationMapping", "TransportDestination_Id");
            CreateIndex("dbo.TransportVehicleDestinationMapping", "TransportVehicle_Id");
            CreateIndex("dbo.TransportVehicleWagePallet", "WageId");
            // This recreates the RegionId index dropped before the AlterColumn. The column is now
            // non-nullable again.
            CreateIndex("dbo.TransportVehicleWage", "RegionId");
            CreateIndex("dbo.TransportOrderUetdsHistory", "UserId");
            CreateIndex("dbo.TransportOrderUetdsHistory", "TransportRequestDestinationMaterialId");
            CreateIndex("dbo.TransportOrderUetdsHistory", "TransportOrderId");
            CreateIndex("dbo.TransportVehicleTypePallet", "VehicleTypeId");
            // No cascadeDelete is given, so EF6 creates the key without ON DELETE CASCADE.
            // Deleting a TransportVehicleWage row that still has pallet rows is then rejected.
            AddForeignKey("dbo.TransportVehicleWagePallet", "WageId", "dbo.TransportVehicleWage", "Id");
            // This key to User does not cascade. A user referenced by a history row cannot be
            // deleted while that row exists.
            AddForeignKey("dbo.TransportOrderUetdsHistory", "UserId", "dbo.User", "Id");
            // With cascadeDelete: true, deleting a TransportOrder with Id 5 also deletes every
            // TransportOrderUetdsHistory row whose TransportOrderId is 5. The same applies to
            // deleting a TransportRequestDestinationMaterial.
            AddForeignKey("dbo.TransportOrderUetdsHistory", "TransportRequestDestinationMaterialId", "dbo.TransportRequestDestinationMaterial", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TransportOrderUetdsHistory", "TransportOrderId", "dbo.TransportOrder", "Id", cascadeDelete: true);
            // Both mapping keys cascade. Deleting a destination or a vehicle removes its pairs
            // from the mapping table instead of blocking the delete.
            AddForeignKey("dbo.TransportVehicleDestinationMapping", "TransportDestination_Id", "dbo.TransportDestination", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TransportVehicleDestinationMapping", "TransportVehicle_Id", "dbo.TransportVehicle", "Id", cascadeDelete: true);
            // This key does not cascade, so a TransportVehicleType with pallet rows cannot be
            // deleted until those rows are removed.
            AddForeignKey("dbo.TransportVehicleTypePallet", "VehicleTypeId", "dbo.TransportVehicleType", "Id");
        }
    }
}
