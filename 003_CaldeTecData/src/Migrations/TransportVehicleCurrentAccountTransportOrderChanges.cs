/*
 * EF6 code-based migration that reshapes the transport vehicle schema. Up replaces the single
 * TransportVehicleId column on CurrentAccount with a TransportVehicleCurrentAccount join table
 * that also records who made each assignment and when. It creates two small Id/Name lookup tables
 * and adds columns, indexes and foreign keys to TransportOrder, TransportOrderVehicle,
 * TransportRequestDestinationMaterial, TransportVehicle and TransportDestinationPrice. It then
 * drops FuelConsumptionRate and the old CurrentAccount column. Down undoes the same steps in
 * reverse dependency order, and the class's IMigrationMetadata members supply the migration Id and
 * the stored target model.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportVehicleCurrentAccountTransportOrderChanges : DbMigration
    {
        /// <summary>
        /// Steps run in dependency order: constraints on a column go before the column itself, and
        /// new tables exist before any foreign key points at them.
        /// </summary>
        public override void Up()
        {
            // The foreign key and index on CurrentAccount.TransportVehicleId must be removed
            // first, because SQL Server will not drop a column that a constraint or index still
            // uses; the column itself is dropped at the very end of Up.
            DropForeignKey("dbo.CurrentAccount", "TransportVehicleId", "dbo.TransportVehicle");
            DropIndex("dbo.CurrentAccount", new[] { "TransportVehicleId" });
            // Both lookup tables are created before the TransportVehicle foreign keys further
            // down, since AddForeignKey needs its principal table to exist already.
            CreateTable(
                "dbo.TransportVehicleFuelType",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.TransportVehicleLicenseOwner",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Join table linking current accounts to vehicles. A row is an assignment with
            // AssignedTime and AssignedUserId; DisassignedDate is nullable, so a null value marks
            // an assignment that has not been ended. Deleting a CurrentAccount or TransportVehicle
            // cascades to its rows here, while the User key has no cascade, so a user referenced
            // here cannot be deleted while the row exists.
            CreateTable(
                "dbo.TransportVehicleCurrentAccount",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CurrentAccountId = c.Int(nullable: false),
                        TransportVehicleId = c.Int(nullable: false),
                        AssignedTime = c.DateTime(nullable: false),
                        AssignedUserId = c.Int(nullable: false),
                        DisassignedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.User", t => t.AssignedUserId)
                .ForeignKey("dbo.CurrentAccount", t => t.CurrentAccountId, cascadeDelete: true)
                .ForeignKey("dbo.TransportVehicle", t => t.TransportVehicleId, cascadeDelete: true)
                .Index(t => t.TransportVehicleId)
                .Index(t => t.CurrentAccountId)
                .Index(t => t.AssignedUserId);
            
            // Non-nullable columns added to tables that may already hold rows get no explicit
            // default here; with the SQL Server generator, existing rows receive the type's
            // default (0 for int, false for bit). The foreign keys added below are then checked
            // against those stored values.
            AddColumn("dbo.TransportOrder", "TransferTypeId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportOrder", "TransportVehicleClearanceBalanceId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportOrderVehicle", "SecondDriverUserId", c => c.Int(nullable: false));
            // The trailer columns are all nullable, so an order vehicle row can exist with no
            // trailer and no connect or disconnect dates or users. SecondDriverUserId, by
            // contrast, is required.
            AddColumn("dbo.TransportOrderVehicle", "TrailerId", c => c.Int());
            AddColumn("dbo.TransportOrderVehicle", "TrailerConnectedDate", c => c.DateTime());
            AddColumn("dbo.TransportOrderVehicle", "TrailerDisconnectedDate", c => c.DateTime());
            AddColumn("dbo.TransportOrderVehicle", "TrailerConnectedUserId", c => c.Int());
            AddColumn("dbo.TransportOrderVehicle", "TrailerDisconnectedUserId", c => c.Int());
            AddColumn("dbo.TransportRequestDestinationMaterial", "MaterialProductGroupId", c => c.Int(nullable: false));
            // Of the new TransportVehicle columns, the text ones carry length limits (100, 250 or
            // 1000 characters), and several numeric and date fields are nullable. ModelYear,
            // VehicleKm and the *TypeId, Category and Class keys are required.
            AddColumn("dbo.TransportVehicle", "ModelYear", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "VehicleModelName", c => c.String(maxLength: 250));
            AddColumn("dbo.TransportVehicle", "TransportVehicleCategoryId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "AxleCount", c => c.Int());
            AddColumn("dbo.TransportVehicle", "TransportVehicleLicenseOwnerId", c => c.Int());
            AddColumn("dbo.TransportVehicle", "VehicleLegacySystemId", c => c.Int());
            AddColumn("dbo.TransportVehicle", "EngineNumber", c => c.String(maxLength: 100));
            AddColumn("dbo.TransportVehicle", "ChassisNumber", c => c.String(maxLength: 100));
            // Three separate columns (chassis, air conditioning, lift) each hold an ownership
            // type; they all point at the same TransportVehicleOwnershipType table further down.
            AddColumn("dbo.TransportVehicle", "TransportVehicleFuelTypeId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "ChassisOwnershipTypeId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "AirConOwnershipTypeId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "LiftOwnershipTypeId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "TollTypeId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "TollDeviceNumber", c => c.String(maxLength: 100));
            AddColumn("dbo.TransportVehicle", "VehicleKm", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "TyreSize1", c => c.String(maxLength: 100));
            AddColumn("dbo.TransportVehicle", "TyreSize2", c => c.String(maxLength: 100));
            AddColumn("dbo.TransportVehicle", "EngineVolume", c => c.Int());
            AddColumn("dbo.TransportVehicle", "IsPassengerVehicle", c => c.Boolean(nullable: false));
            AddColumn("dbo.TransportVehicle", "IsServiceVehicle", c => c.Boolean(nullable: false));
            AddColumn("dbo.TransportVehicle", "VehicleEntryDate", c => c.DateTime());
            AddColumn("dbo.TransportVehicle", "VehicleLeaveDate", c => c.DateTime());
            AddColumn("dbo.TransportVehicle", "LeaveReason", c => c.String(maxLength: 1000));
            AddColumn("dbo.TransportVehicle", "IsActive", c => c.Boolean(nullable: false));
            AddColumn("dbo.TransportVehicle", "TransportVehicleClassId", c => c.Int(nullable: false));
            // TransportDestinationPrice gains the same vehicle category key as TransportVehicle,
            // so both can be joined through TransportVehicleCategory.
            AddColumn("dbo.TransportDestinationPrice", "TransportVehicleCategoryId", c => c.Int(nullable: false));
            // An index is created on every new foreign key column before the constraint is added,
            // matching what CreateTable's .Index calls do for the join table.
            CreateIndex("dbo.TransportOrder", "TransferTypeId");
            CreateIndex("dbo.TransportOrder", "TransportVehicleClearanceBalanceId");
            CreateIndex("dbo.TransportOrderVehicle", "SecondDriverUserId");
            CreateIndex("dbo.TransportOrderVehicle", "TrailerId");
            CreateIndex("dbo.TransportOrderVehicle", "TrailerConnectedUserId");
            CreateIndex("dbo.TransportOrderVehicle", "TrailerDisconnectedUserId");
            CreateIndex("dbo.TransportRequestDestinationMaterial", "MaterialProductGroupId");
            CreateIndex("dbo.TransportVehicle", "TransportVehicleCategoryId");
            CreateIndex("dbo.TransportVehicle", "TransportVehicleLicenseOwnerId");
            CreateIndex("dbo.TransportVehicle", "TransportVehicleFuelTypeId");
            CreateIndex("dbo.TransportVehicle", "ChassisOwnershipTypeId");
            CreateIndex("dbo.TransportVehicle", "AirConOwnershipTypeId");
            CreateIndex("dbo.TransportVehicle", "LiftOwnershipTypeId");
            CreateIndex("dbo.TransportVehicle", "TollTypeId");
            CreateIndex("dbo.TransportVehicle", "TransportVehicleClassId");
            CreateIndex("dbo.TransportDestinationPrice", "TransportVehicleCategoryId");
            // None of these AddForeignKey calls pass cascadeDelete, so each is created without
            // cascade and deleting a referenced row fails while dependents remain.
            // TransportOrderVehicle holds three separate references to dbo.User.
            AddForeignKey("dbo.TransportOrder", "TransferTypeId", "dbo.TransferType", "Id");
            AddForeignKey("dbo.TransportOrderVehicle", "SecondDriverUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportOrderVehicle", "TrailerId", "dbo.Trailer", "Id");
            AddForeignKey("dbo.TransportOrderVehicle", "TrailerConnectedUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportOrderVehicle", "TrailerDisconnectedUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportRequestDestinationMaterial", "MaterialProductGroupId", "dbo.MaterialProductGroup", "Id");
            // The three ownership-type keys use one principal table, so each constraint is named
            // from its own column and they do not collide.
            AddForeignKey("dbo.TransportVehicle", "AirConOwnershipTypeId", "dbo.TransportVehicleOwnershipType", "Id");
            AddForeignKey("dbo.TransportVehicle", "ChassisOwnershipTypeId", "dbo.TransportVehicleOwnershipType", "Id");
            AddForeignKey("dbo.TransportVehicle", "LiftOwnershipTypeId", "dbo.TransportVehicleOwnershipType", "Id");
            AddForeignKey("dbo.TransportVehicle", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory", "Id");
            AddForeignKey("dbo.TransportVehicle", "TransportVehicleClassId", "dbo.TransportVehicleClass", "Id");
            // These two keys target the tables created at the start of Up, which is why the
            // CreateTable calls come first.
            AddForeignKey("dbo.TransportVehicle", "TransportVehicleFuelTypeId", "dbo.TransportVehicleFuelType", "Id");
            AddForeignKey("dbo.TransportVehicle", "TransportVehicleLicenseOwnerId", "dbo.TransportVehicleLicenseOwner", "Id");
            AddForeignKey("dbo.TransportVehicle", "TollTypeId", "dbo.TransportVehicleTollType", "Id");
            AddForeignKey("dbo.TransportOrder", "TransportVehicleClearanceBalanceId", "dbo.TransportVehicleClearanceBalance", "Id");
            AddForeignKey("dbo.TransportDestinationPrice", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory", "Id");
            // Both drops come last because by now nothing references these columns: the
            // CurrentAccount foreign key and index were removed at the top of Up.
            DropColumn("dbo.TransportVehicle", "FuelConsumptionRate");
            DropColumn("dbo.CurrentAccount", "TransportVehicleId");
        }
        
        /// <summary>
        /// Reverses Up: restore the dropped columns, remove foreign keys, then indexes, then added
        /// columns, then the new tables, and finally put back the old CurrentAccount index and key.
        /// </summary>
        public override void Down()
        {
            // The old columns are restored first. FuelConsumptionRate returns as a nullable
            // decimal(18,2). TransportVehicleId returns as a non-null int with no explicit
            // default, so its index and foreign key are recreated only at the very end of Down.
            AddColumn("dbo.CurrentAccount", "TransportVehicleId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "FuelConsumptionRate", c => c.Decimal(precision: 18, scale: 2));
            // Every foreign key added in Up, including the three on the join table, is dropped
            // before its index or column, for the same SQL Server reason as at the top of Up.
            DropForeignKey("dbo.TransportDestinationPrice", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory");
            DropForeignKey("dbo.TransportOrder", "TransportVehicleClearanceBalanceId", "dbo.TransportVehicleClearanceBalance");
            DropForeignKey("dbo.TransportVehicleCurrentAccount", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleCurrentAccount", "CurrentAccountId", "dbo.CurrentAccount");
            DropForeignKey("dbo.TransportVehicleCurrentAccount", "AssignedUserId", "dbo.User");
            // The keys into TransportVehicleFuelType and TransportVehicleLicenseOwner must be gone
            // before those tables are dropped below, or DropTable would fail on the remaining
            // references.
            DropForeignKey("dbo.TransportVehicle", "TollTypeId", "dbo.TransportVehicleTollType");
            DropForeignKey("dbo.TransportVehicle", "TransportVehicleLicenseOwnerId", "dbo.TransportVehicleLicenseOwner");
            DropForeignKey("dbo.TransportVehicle", "TransportVehicleFuelTypeId", "dbo.TransportVehicleFuelType");
            DropForeignKey("dbo.TransportVehicle", "TransportVehicleClassId", "dbo.TransportVehicleClass");
            DropForeignKey("dbo.TransportVehicle", "TransportVehicleCategoryId", "dbo.TransportVehicleCategory");
            DropForeignKey("dbo.TransportVehicle", "LiftOwnershipTypeId", "dbo.TransportVehicleOwnershipType");
            DropForeignKey("dbo.TransportVehicle", "ChassisOwnershipTypeId", "dbo.TransportVehicleOwnershipType");
            DropForeignKey("dbo.TransportVehicle", "AirConOwnershipTypeId", "dbo.TransportVehicleOwnershipType");
            DropForeignKey("dbo.TransportRequestDestinationMaterial", "MaterialProductGroupId", "dbo.MaterialProductGroup");
            DropForeignKey("dbo.TransportOrderVehicle", "TrailerDisconnectedUserId", "dbo.User");
            DropForeignKey("dbo.TransportOrderVehicle", "TrailerConnectedUserId", "dbo.User");
            DropForeignKey("dbo.TransportOrderVehicle", "TrailerId", "dbo.Trailer");
            DropForeignKey("dbo.TransportOrderVehicle", "SecondDriverUserId", "dbo.User");
            DropForeignKey("dbo.TransportOrder", "TransferTypeId", "dbo.TransferType");
            // Indexes are dropped after the constraints that used them and before the columns they
            // cover. DropIndex is given the column array so the generated index name matches the
            // one created in Up.
            DropIndex("dbo.TransportDestinationPrice", new[] { "TransportVehicleCategoryId" });
            DropIndex("dbo.TransportVehicleCurrentAccount", new[] { "AssignedUserId" });
            DropIndex("dbo.TransportVehicleCurrentAccount", new[] { "CurrentAccountId" });
            DropIndex("dbo.TransportVehicleCurrentAccount", new[] { "TransportVehicleId" });
            DropIndex("dbo.TransportVehicle", new[] { "TransportVehicleClassId" });
            DropIndex("dbo.TransportVehicle", new[] { "TollTypeId" });
            DropIndex("dbo.TransportVehicle", new[] { "LiftOwnershipTypeId" });
            DropIndex("dbo.TransportVehicle", new[] { "AirConOwnershipTypeId" });
            DropIndex("dbo.TransportVehicle", new[] { "ChassisOwnershipTypeId" });
            DropIndex("dbo.TransportVehicle", new[] { "TransportVehicleFuelTypeId" });
            DropIndex("dbo.TransportVehicle", new[] { "TransportVehicleLicenseOwnerId" });
            DropIndex("dbo.TransportVehicle", new[] { "TransportVehicleCategoryId" });
            DropIndex("dbo.TransportRequestDestinationMaterial", new[] { "MaterialProductGroupId" });
            DropIndex("dbo.TransportOrderVehicle", new[] { "TrailerDisconnectedUserId" });
            DropIndex("dbo.TransportOrderVehicle", new[] { "TrailerConnectedUserId" });
            DropIndex("dbo.TransportOrderVehicle", new[] { "TrailerId" });
            DropIndex("dbo.TransportOrderVehicle", new[] { "SecondDriverUserId" });
            DropIndex("dbo.TransportOrder", new[] { "TransportVehicleClearanceBalanceId" });
            DropIndex("dbo.TransportOrder", new[] { "TransferTypeId" });
            // Columns are dropped only after their indexes and keys are gone; the order among them
            // does not matter since none depend on each other.
            DropColumn("dbo.TransportDestinationPrice", "TransportVehicleCategoryId");
            DropColumn("dbo.TransportVehicle", "TransportVehicleClassId");
            DropColumn("dbo.TransportVehicle", "IsActive");
            DropColumn("dbo.TransportVehicle", "LeaveReason");
            DropColumn("dbo.TransportVehicle", "VehicleLeaveDate");
            DropColumn("dbo.TransportVehicle", "VehicleEntryDate");
            DropColumn("dbo.TransportVehicle", "IsServiceVehicle");
            DropColumn("dbo.TransportVehicle", "IsPassengerVehicle");
            DropColumn("dbo.TransportVehicle", "EngineVolume");
            DropColumn("dbo.TransportVehicle", "TyreSize2");
            DropColumn("dbo.TransportVehicle", "TyreSize1");
            DropColumn("dbo.TransportVehicle", "VehicleKm");
            DropColumn("dbo.TransportVehicle", "TollDeviceNumber");
            DropColumn("dbo.TransportVehicle", "TollTypeId");
            DropColumn("dbo.TransportVehicle", "LiftOwnershipTypeId");
            DropColumn("dbo.TransportVehicle", "AirConOwnershipTypeId");
            DropColumn("dbo.TransportVehicle", "ChassisOwnershipTypeId");
            DropColumn("dbo.TransportVehicle", "TransportVehicleFuelTypeId");
            DropColumn("dbo.TransportVehicle", "ChassisNumber");
            DropColumn("dbo.TransportVehicle", "EngineNumber");
            DropColumn("dbo.TransportVehicle", "VehicleLegacySystemId");
            DropColumn("dbo.TransportVehicle", "TransportVehicleLicenseOwnerId");
            DropColumn("dbo.TransportVehicle", "AxleCount");
            DropColumn("dbo.TransportVehicle", "TransportVehicleCategoryId");
            DropColumn("dbo.TransportVehicle", "VehicleModelName");
            DropColumn("dbo.TransportVehicle", "ModelYear");
            DropColumn("dbo.TransportRequestDestinationMaterial", "MaterialProductGroupId");
            DropColumn("dbo.TransportOrderVehicle", "TrailerDisconnectedUserId");
            DropColumn("dbo.TransportOrderVehicle", "TrailerConnectedUserId");
            DropColumn("dbo.TransportOrderVehicle", "TrailerDisconnectedDate");
            DropColumn("dbo.TransportOrderVehicle", "TrailerConnectedDate");
            DropColumn("dbo.TransportOrderVehicle", "TrailerId");
            DropColumn("dbo.TransportOrderVehicle", "SecondDriverUserId");
            DropColumn("dbo.TransportOrder", "TransportVehicleClearanceBalanceId");
            DropColumn("dbo.TransportOrder", "TransferTypeId");
            // The join table goes before the two lookup tables. No remaining key points at any of
            // them, because all were dropped above.
            DropTable("dbo.TransportVehicleCurrentAccount");
            DropTable("dbo.TransportVehicleLicenseOwner");
            DropTable("dbo.TransportVehicleFuelType");
            // The CurrentAccount index and foreign key are rebuilt last, after the column was
            // re-added at the start of Down and after the join table that replaced it is gone. The
            // key has no cascade, unlike the join table's link to TransportVehicle.
            CreateIndex("dbo.CurrentAccount", "TransportVehicleId");
            AddForeignKey("dbo.CurrentAccount", "TransportVehicleId", "dbo.TransportVehicle", "Id");
        }
    }
}
