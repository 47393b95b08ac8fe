/*
 * Adds five bonus tables (BonusType, Bonus, BonusDetail, BonusUpperBound, BonusAmount) and links
 * them to each other and to the existing User, TransportDestination and TransportVehicleType
 * tables. Up creates all five tables with their indexes first and only then adds the foreign keys.
 * Down undoes this in reverse: foreign keys, then indexes, then tables. The other half of this
 * partial class supplies the migration Id and the Target model snapshot read from resources.
 */
using System;
using System.Data.Entity.Migrations;

namespace CaldeTec.Data.Migrations
{
    public partial class BonusTypeBonusBonusDetailBonusAmountBonusUpperBoundTablesAdded : DbMigration
    {
        /// <summary>
        /// Runs when the database moves forward past this migration; dbo.User,
        /// dbo.TransportDestination and dbo.TransportVehicleType must already exist, or the later
        /// AddForeignKey calls fail.
        /// </summary>
        public override void Up()
        {
            // Every table here shares the same audit columns: CreatedUserId and CreatedDate are
            // required, while LastModifiedDate is nullable and stays empty until a row is edited.
            // Ids are identity columns, so the database assigns them.
            CreateTable(
                "dbo.BonusType",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 200),
                        Description = c.String(maxLength: 500),
                        IsActive = c.Boolean(nullable: false),
                        CreatedUserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Name)
                .Index(t => t.CreatedUserId);
            
            // Each Bonus is tied to exactly one transport destination, because
            // TransportDestinationId is not nullable.
            CreateTable(
                "dbo.Bonus",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportDestinationId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 200),
                        Description = c.String(maxLength: 500),
                        IsActive = c.Boolean(nullable: false),
                        CreatedUserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.TransportDestinationId)
                .Index(t => t.Name)
                .Index(t => t.CreatedUserId);
            
            // BonusDetail joins a Bonus, a BonusType and a vehicle type. All three references are
            // required, so a detail row cannot exist without each parent.
            CreateTable(
                "dbo.BonusDetail",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BonusId = c.Int(nullable: false),
                        BonusTypeId = c.Int(nullable: false),
                        TransportVehicleTypeId = c.Int(nullable: false),
                        Description = c.String(maxLength: 500),
                        IsActive = c.Boolean(nullable: false),
                        CreatedUserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.BonusId)
                .Index(t => t.BonusTypeId)
                .Index(t => t.TransportVehicleTypeId)
                .Index(t => t.CreatedUserId);
            
            // UpperBound uses precision 18 and scale 2, so it holds up to 16 digits before the
            // point and 2 after, for example 1234.56. ExpireDate is nullable, so a bound may have
            // no expiry.
            CreateTable(
                "dbo.BonusUpperBound",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UpperBound = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Name = c.String(nullable: false, maxLength: 200),
                        Description = c.String(maxLength: 500),
                        ExpireDate = c.DateTime(),
                        IsActive = c.Boolean(nullable: false),
                        CreatedUserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.CreatedUserId);
            
            // BonusUpperBoundId, UntilPercentAmount and AfterPercentAmount are nullable, so an
            // amount may be stored with no upper bound or percentages. UnitPrice is always
            // required.
            CreateTable(
                "dbo.BonusAmount",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BonusDetailId = c.Int(nullable: false),
                        BonusUpperBoundId = c.Int(),
                        UntilPercentAmount = c.Int(),
                        AfterPercentAmount = c.Int(),
                        UnitPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        ExpireDate = c.DateTime(),
                        IsActive = c.Boolean(nullable: false),
                        CreatedUserId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.BonusDetailId)
                .Index(t => t.BonusUpperBoundId)
                .Index(t => t.CreatedUserId);
            
            // Foreign keys come after every CreateTable because BonusDetail and BonusAmount point
            // at tables created in this same method, so each target table must exist first.
            AddForeignKey("dbo.BonusType", "CreatedUserId", "dbo.User", "Id");
            AddForeignKey("dbo.Bonus", "TransportDestinationId", "dbo.TransportDestination", "Id");
            AddForeignKey("dbo.Bonus", "CreatedUserId", "dbo.User", "Id");
            AddForeignKey("dbo.BonusDetail", "BonusId", "dbo.Bonus", "Id");
            AddForeignKey("dbo.BonusDetail", "BonusTypeId", "dbo.BonusType", "Id");
            AddForeignKey("dbo.BonusDetail", "TransportVehicleTypeId", "dbo.TransportVehicleType", "Id");
            AddForeignKey("dbo.BonusDetail", "CreatedUserId", "dbo.User", "Id");
            AddForeignKey("dbo.BonusUpperBound", "CreatedUserId", "dbo.User", "Id");
            // Ties each amount to its detail row. Together with the BonusDetail keys above, this
            // forms the chain Bonus to BonusDetail to BonusAmount.
            AddForeignKey("dbo.BonusAmount", "BonusDetailId", "dbo.BonusDetail", "Id");
            // The column is nullable, so this constraint only checks rows that actually set an
            // upper bound.
            AddForeignKey("dbo.BonusAmount", "BonusUpperBoundId", "dbo.BonusUpperBound", "Id");
            AddForeignKey("dbo.BonusAmount", "CreatedUserId", "dbo.User", "Id");
        }
        
        /// <summary>
        /// Drops all five tables, so any bonus data stored in them is lost when rolling back past
        /// this migration.
        /// </summary>
        public override void Down()
        {
            // Foreign keys go first. Otherwise dropping a referenced table such as Bonus or
            // BonusDetail would fail while other rows still point at it.
            DropForeignKey("dbo.BonusType", "CreatedUserId", "dbo.User");
            DropForeignKey("dbo.Bonus", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.Bonus", "CreatedUserId", "dbo.User");
            DropForeignKey("dbo.BonusDetail", "BonusId", "dbo.Bonus");
            DropForeignKey("dbo.BonusDetail", "BonusTypeId", "dbo.BonusType");
            DropForeignKey("dbo.BonusDetail", "TransportVehicleTypeId", "dbo.TransportVehicleType");
            DropForeignKey("dbo.BonusDetail", "CreatedUserId", "dbo.User");
            DropForeignKey("dbo.BonusUpperBound", "CreatedUserId", "dbo.User");
            DropForeignKey("dbo.BonusAmount", "BonusDetailId", "dbo.BonusDetail");
            DropForeignKey("dbo.BonusAmount", "BonusUpperBoundId", "dbo.BonusUpperBound");
            DropForeignKey("dbo.BonusAmount", "CreatedUserId", "dbo.User");
            // The indexes are removed explicitly, mirroring the Index calls in Up.
            DropIndex("dbo.BonusType", new[] { "Name" });
            DropIndex("dbo.BonusType", new[] { "CreatedUserId" });
            DropIndex("dbo.Bonus", new[] { "TransportDestinationId" });
            DropIndex("dbo.Bonus", new[] { "Name" });
            DropIndex("dbo.Bonus", new[] { "CreatedUserId" });
            DropIndex("dbo.BonusDetail", new[] { "BonusId" });
            DropIndex("dbo.BonusDetail", new[] { "BonusTypeId" });
            DropIndex("dbo.BonusDetail", new[] { "TransportVehicleTypeId" });
            DropIndex("dbo.BonusDetail", new[] { "CreatedUserId" });
            DropIndex("dbo.BonusUpperBound", new[] { "CreatedUserId" });
            DropIndex("dbo.BonusAmount", new[] { "BonusDetailId" });
            DropIndex("dbo.BonusAmount", new[] { "BonusUpperBoundId" });
            DropIndex("dbo.BonusAmount", new[] { "CreatedUserId" });
            // All constraints between these tables were removed above, so dropping a parent before
            // its child, such as Bonus before BonusDetail, does not fail here.
            DropTable("dbo.BonusType");
            DropTable("dbo.Bonus");
            DropTable("dbo.BonusDetail");
            DropTable("dbo.BonusUpperBound");
            DropTable("dbo.BonusAmount");
        }
    }
}
