/*
 * Removes the loading-ramp part of the database schema through Entity Framework 6 migrations, and
 * can rebuild it. Up drops the twelve foreign keys, then the twelve indexes, then the two
 * TransportOrderVehicle columns, then the four LoadingRamp tables. Down runs in reverse: it
 * creates the four tables bare, adds back the two columns, rebuilds the indexes and finally
 * re-adds the foreign keys. Each phase depends on the one before it, so the order of calls inside
 * each method has to be kept.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LoadingRampsRemoved : DbMigration
    {
        /// <summary>
        /// All constraints go first because SQL Server will not drop a table that a foreign key
        /// still references, and the tables below reference each other as well as
        /// TransportOrderVehicle.
        /// </summary>
        public override void Up()
        {
            DropForeignKey("dbo.LoadingRampSchedule", "AddedByUserId", "dbo.User");
            DropForeignKey("dbo.LoadingRampSchedule", "ClientId", "dbo.Client");
            DropForeignKey("dbo.LoadingRamp", "AddedByUserId", "dbo.User");
            DropForeignKey("dbo.LoadingRamp", "ClientId", "dbo.Client");
            DropForeignKey("dbo.LoadingRamp", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.LoadingRamp", "LoadingTransportDestinationId", "dbo.TransportDestination");
            // This link joins two tables that are both dropped further down. It still has to be
            // removed before dbo.LoadingRamp can be dropped.
            DropForeignKey("dbo.LoadingRampSchedule", "LoadingRampId", "dbo.LoadingRamp");
            // TransportOrderVehicle itself stays. Only its link to the schedule table and its two
            // ramp columns are removed, so existing vehicle rows survive.
            DropForeignKey("dbo.TransportOrderVehicle", "LoadingRampScheduleId", "dbo.LoadingRampSchedule");
            DropForeignKey("dbo.LoadingRampSchedulePattern", "AddedByUserId", "dbo.User");
            DropForeignKey("dbo.LoadingRampSchedulePattern", "ClientId", "dbo.Client");
            DropForeignKey("dbo.LoadingRampSchedulePattern", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.LoadingRampSchedulePatternTime", "LoadingRampSchedulePatternId", "dbo.LoadingRampSchedulePattern");
            // Indexes are dropped before their columns and tables. SQL Server refuses to drop a
            // column that an index still depends on.
            DropIndex("dbo.TransportOrderVehicle", new[] { "LoadingRampScheduleId" });
            DropIndex("dbo.LoadingRampSchedule", new[] { "ClientId" });
            DropIndex("dbo.LoadingRampSchedule", new[] { "LoadingRampId" });
            DropIndex("dbo.LoadingRampSchedule", new[] { "AddedByUserId" });
            DropIndex("dbo.LoadingRamp", new[] { "ClientId" });
            DropIndex("dbo.LoadingRamp", new[] { "CompanyId" });
            DropIndex("dbo.LoadingRamp", new[] { "LoadingTransportDestinationId" });
            DropIndex("dbo.LoadingRamp", new[] { "AddedByUserId" });
            DropIndex("dbo.LoadingRampSchedulePattern", new[] { "ClientId" });
            DropIndex("dbo.LoadingRampSchedulePattern", new[] { "CompanyId" });
            DropIndex("dbo.LoadingRampSchedulePattern", new[] { "AddedByUserId" });
            DropIndex("dbo.LoadingRampSchedulePatternTime", new[] { "LoadingRampSchedulePatternId" });
            // Any schedule id or reservation date stored on vehicle rows is discarded here, and
            // Down cannot bring it back.
            DropColumn("dbo.TransportOrderVehicle", "LoadingRampScheduleId");
            DropColumn("dbo.TransportOrderVehicle", "LoadingRampReservationDate");
            // Dropping the tables deletes all their rows. Running Down afterwards gives back the
            // schema with empty tables only.
            DropTable("dbo.LoadingRampSchedule");
            DropTable("dbo.LoadingRamp");
            DropTable("dbo.LoadingRampSchedulePattern");
            DropTable("dbo.LoadingRampSchedulePatternTime");
        }
        
        /// <summary>
        /// Restores only the structure Up removed. Ids, dates and names that existed before Up are
        /// not recovered.
        /// </summary>
        public override void Down()
        {
            // The tables are created without foreign keys, so their order here does not matter.
            // The constraints are added at the end, once every referenced table exists.
            CreateTable(
                "dbo.LoadingRampSchedulePatternTime",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        LoadingRampSchedulePatternId = c.Int(nullable: false),
                        TimeFrom = c.Time(nullable: false, precision: 7),
                        TimeTo = c.Time(nullable: false, precision: 7),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.LoadingRampSchedulePattern",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ClientId = c.Int(nullable: false),
                        CompanyId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 250),
                        AddedByUserId = c.Int(nullable: false),
                        DateAdded = c.DateTime(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        DateUpdated = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Name is limited to 50 characters and Address to 20. Both are required, unlike the
            // pattern table, whose Name allows 250.
            CreateTable(
                "dbo.LoadingRamp",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ClientId = c.Int(nullable: false),
                        CompanyId = c.Int(nullable: false),
                        LoadingTransportDestinationId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 50),
                        Address = c.String(nullable: false, maxLength: 20),
                        AddedByUserId = c.Int(nullable: false),
                        DateAdded = c.DateTime(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        DateUpdated = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Reservation times are stored as separate time-of-day values beside a date column,
            // matching the TimeFrom and TimeTo columns of the pattern-time table.
            CreateTable(
                "dbo.LoadingRampSchedule",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ClientId = c.Int(nullable: false),
                        LoadingRampId = c.Int(nullable: false),
                        ReservationDate = c.DateTime(nullable: false),
                        ReservationTimeFrom = c.Time(nullable: false, precision: 7),
                        ReservationTimeTo = c.Time(nullable: false, precision: 7),
                        IsApproved = c.Boolean(nullable: false),
                        AddedByUserId = c.Int(nullable: false),
                        DateAdded = c.DateTime(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        DateUpdated = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Both columns are nullable, so existing TransportOrderVehicle rows simply get NULL. A
            // non-nullable column without a default would fail on a populated table.
            AddColumn("dbo.TransportOrderVehicle", "LoadingRampReservationDate", c => c.DateTime());
            AddColumn("dbo.TransportOrderVehicle", "LoadingRampScheduleId", c => c.Int());
            // Each index sits on a column that gets a foreign key below, mirroring the twelve
            // indexes Up dropped.
            CreateIndex("dbo.LoadingRampSchedulePatternTime", "LoadingRampSchedulePatternId");
            CreateIndex("dbo.LoadingRampSchedulePattern", "AddedByUserId");
            CreateIndex("dbo.LoadingRampSchedulePattern", "CompanyId");
            CreateIndex("dbo.LoadingRampSchedulePattern", "ClientId");
            CreateIndex("dbo.LoadingRamp", "AddedByUserId");
            CreateIndex("dbo.LoadingRamp", "LoadingTransportDestinationId");
            CreateIndex("dbo.LoadingRamp", "CompanyId");
            CreateIndex("dbo.LoadingRamp", "ClientId");
            CreateIndex("dbo.LoadingRampSchedule", "AddedByUserId");
            CreateIndex("dbo.LoadingRampSchedule", "LoadingRampId");
            CreateIndex("dbo.LoadingRampSchedule", "ClientId");
            CreateIndex("dbo.TransportOrderVehicle", "LoadingRampScheduleId");
            // This is the only cascading key. Deleting a schedule pattern also deletes its time
            // rows, while the other keys block deletion of a referenced row.
            AddForeignKey("dbo.LoadingRampSchedulePatternTime", "LoadingRampSchedulePatternId", "dbo.LoadingRampSchedulePattern", "Id", cascadeDelete: true);
            AddForeignKey("dbo.LoadingRampSchedulePattern", "CompanyId", "dbo.Company", "Id");
            AddForeignKey("dbo.LoadingRampSchedulePattern", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.LoadingRampSchedulePattern", "AddedByUserId", "dbo.User", "Id");
            // LoadingRampScheduleId is nullable, so vehicles with no reservation stay valid under
            // this constraint.
            AddForeignKey("dbo.TransportOrderVehicle", "LoadingRampScheduleId", "dbo.LoadingRampSchedule", "Id");
            AddForeignKey("dbo.LoadingRampSchedule", "LoadingRampId", "dbo.LoadingRamp", "Id");
            AddForeignKey("dbo.LoadingRamp", "LoadingTransportDestinationId", "dbo.TransportDestination", "Id");
            AddForeignKey("dbo.LoadingRamp", "CompanyId", "dbo.Company", "Id");
            AddForeignKey("dbo.LoadingRamp", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.LoadingRamp", "AddedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.LoadingRampSchedule", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.LoadingRampSchedule", "AddedByUserId", "dbo.User", "Id");
        }
    }
}
