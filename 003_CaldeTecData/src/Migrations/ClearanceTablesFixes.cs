namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class ClearanceTablesFixes : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ClearanceTablesFixes));
        
        string IMigrationMetadata.Id
        {
            get { return "202005291019303_Clearance-Tables-Fixes"; }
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
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "TransportVehicleId", "dbo.TransportVehicle");
            DropForeignKey("dbo.TransportVehicleClearanceRegion", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceRegion", "RegionId", "dbo.Region");
            DropForeignKey("dbo.TransportVehicleClearanceRegion", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceRegion", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrder", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrder", "TransportOrderId", "dbo.TransportOrder");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrder", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrder", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouse", "CreatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouse", "TransportDestinationId", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouse", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouse", "UpdatedByUserId", "dbo.User");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "FormulaParameterId", "dbo.FormulaParameter");
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "TransportVehicleClearanceBalanceId", "dbo.TransportVehicleClearanceBalance");
            DropIndex("dbo.TransportVehicleClearanceBalance", new[] { "TransportVehicleId" });
            DropIndex("dbo.TransportVehicleClearanceRegion", new[] { "RegionId" });
            DropIndex("dbo.TransportVehicleClearanceRegion", new[] { "TransportVehicleClearanceId" });
            DropIndex("dbo.TransportVehicleClearanceRegion", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceRegion", new[] { "UpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrder", new[] { "TransportOrderId" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrder", new[] { "TransportVehicleClearanceId" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrder", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrder", new[] { "UpdatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceWarehouse", new[] { "TransportDestinationId" });
            DropIndex("dbo.TransportVehicleClearanceWarehouse", new[] { "TransportVehicleClearanceId" });
            DropIndex("dbo.TransportVehicleClearanceWarehouse", new[] { "CreatedByUserId" });
            DropIndex("dbo.TransportVehicleClearanceWarehouse", new[] { "UpdatedByUserId" });
            CreateTable(
                "dbo.TransportVehicleClearanceRegionMapping",
                c => new
                    {
                        TransportVehicleClearance_Id = c.Int(nullable: false),
                        Region_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TransportVehicleClearance_Id, t.Region_Id })
                .ForeignKey("dbo.TransportVehicleClearance", t => t.TransportVehicleClearance_Id, cascadeDelete: true)
                .ForeignKey("dbo.Region", t => t.Region_Id, cascadeDelete: true)
                .Index(t => t.TransportVehicleClearance_Id)
                .Index(t => t.Region_Id);
            
            CreateTable(
                "dbo.TransportVehicleClearanceTransportOrdersMapping",
                c => new
                    {
                        TransportVehicleClearance_Id = c.Int(nullable: false),
                        TransportOrder_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TransportVehicleClearance_Id, t.TransportOrder_Id })
                .ForeignKey("dbo.TransportVehicleClearance", t => t.TransportVehicleClearance_Id, cascadeDelete: true)
                .ForeignKey("dbo.TransportOrder", t => t.TransportOrder_Id, cascadeDelete: true)
                .Index(t => t.TransportVehicleClearance_Id)
                .Index(t => t.TransportOrder_Id);
            
            CreateTable(
                "dbo.TransportVehicleClearanceWarehouseMapping",
                c => new
                    {
                        TransportVehicleClearance_Id = c.Int(nullable: false),
                        TransportDestination_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TransportVehicleClearance_Id, t.TransportDestination_Id })
                .ForeignKey("dbo.TransportVehicleClearance", t => t.TransportVehicleClearance_Id, cascadeDelete: true)
                .ForeignKey("dbo.TransportDestination", t => t.TransportDestination_Id, cascadeDelete: true)
                .Index(t => t.TransportVehicleClearance_Id)
                .Index(t => t.TransportDestination_Id);
            
            AddForeignKey("dbo.TransportVehicleClearanceBalance", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "FormulaParameterId", "dbo.FormulaParameter", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "TransportVehicleClearanceBalanceId", "dbo.TransportVehicleClearanceBalance", "Id", cascadeDelete: true);
            DropColumn("dbo.TransportVehicleClearanceBalance", "TransportVehicleId");
            DropTable("dbo.TransportVehicleClearanceRegion");
            DropTable("dbo.TransportVehicleClearanceTransportOrder");
            DropTable("dbo.TransportVehicleClearanceWarehouse");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.TransportVehicleClearanceWarehouse",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportVehicleClearanceId = c.Int(nullable: false),
                        TransportDestinationId = c.Int(nullable: false),
                        DeletedProcessed = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        UpdatedDate = c.DateTime(),
                        UpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.TransportVehicleClearanceTransportOrder",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportVehicleClearanceId = c.Int(nullable: false),
                        TransportOrderId = c.Int(nullable: false),
                        DeletedProcessed = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        UpdatedDate = c.DateTime(),
                        UpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.TransportVehicleClearanceRegion",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransportVehicleClearanceId = c.Int(nullable: false),
                        RegionId = c.Int(nullable: false),
                        DeletedProcessed = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        UpdatedDate = c.DateTime(),
                        UpdatedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.TransportVehicleClearanceBalance", "TransportVehicleId", c => c.Int(nullable: false));
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "TransportVehicleClearanceBalanceId", "dbo.TransportVehicleClearanceBalance");
            DropForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "FormulaParameterId", "dbo.FormulaParameter");
            DropForeignKey("dbo.TransportVehicleClearanceBalance", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouseMapping", "TransportDestination_Id", "dbo.TransportDestination");
            DropForeignKey("dbo.TransportVehicleClearanceWarehouseMapping", "TransportVehicleClearance_Id", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrdersMapping", "TransportOrder_Id", "dbo.TransportOrder");
            DropForeignKey("dbo.TransportVehicleClearanceTransportOrdersMapping", "TransportVehicleClearance_Id", "dbo.TransportVehicleClearance");
            DropForeignKey("dbo.TransportVehicleClearanceRegionMapping", "Region_Id", "dbo.Region");
            DropForeignKey("dbo.TransportVehicleClearanceRegionMapping", "TransportVehicleClearance_Id", "dbo.TransportVehicleClearance");
            DropIndex("dbo.TransportVehicleClearanceWarehouseMapping", new[] { "TransportDestination_Id" });
            DropIndex("dbo.TransportVehicleClearanceWarehouseMapping", new[] { "TransportVehicleClearance_Id" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrdersMapping", new[] { "TransportOrder_Id" });
            DropIndex("dbo.TransportVehicleClearanceTransportOrdersMapping", new[] { "TransportVehicleClearance_Id" });
            DropIndex("dbo.TransportVehicleClearanceRegionMapping", new[] { "Region_Id" });
            DropIndex("dbo.TransportVehicleClearanceRegionMapping", new[] { "TransportVehicleClearance_Id" });
            DropTable("dbo.TransportVehicleClearanceWarehouseMapping");
            DropTable("dbo.TransportVehicleClearanceTransportOrdersMapping");
            DropTable("dbo.TransportVehicleClearanceRegionMapping");
            CreateIndex("dbo.TransportVehicleClearanceWarehouse", "UpdatedByUserId");
            CreateIndex("dbo.TransportVehicleClearanceWarehouse", "CreatedByUserId");
            CreateIndex("dbo.TransportVehicleClearanceWarehouse", "TransportVehicleClearanceId");
            CreateIndex("dbo.TransportVehicleClearanceWarehouse", "TransportDestinationId");
            CreateIndex("dbo.TransportVehicleClearanceTransportOrder", "UpdatedByUserId");
            CreateIndex("dbo.TransportVehicleClearanceTransportOrder", "CreatedByUserId");
            CreateIndex("dbo.TransportVehicleClearanceTransportOrder", "TransportVehicleClearanceId");
            CreateIndex("dbo.TransportVehicleClearanceTransportOrder", "TransportOrderId");
            CreateIndex("dbo.TransportVehicleClearanceRegion", "UpdatedByUserId");
            CreateIndex("dbo.TransportVehicleClearanceRegion", "CreatedByUserId");
            CreateIndex("dbo.TransportVehicleClearanceRegion", "TransportVehicleClearanceId");
            CreateIndex("dbo.TransportVehicleClearanceRegion", "RegionId");
            CreateIndex("dbo.TransportVehicleClearanceBalance", "TransportVehicleId");
            AddForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "TransportVehicleClearanceBalanceId", "dbo.TransportVehicleClearanceBalance", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceBalanceDetail", "FormulaParameterId", "dbo.FormulaParameter", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TransportVehicleClearanceBalance", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceWarehouse", "UpdatedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceWarehouse", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceWarehouse", "TransportDestinationId", "dbo.TransportDestination", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceWarehouse", "CreatedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceTransportOrder", "UpdatedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceTransportOrder", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceTransportOrder", "TransportOrderId", "dbo.TransportOrder", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceTransportOrder", "CreatedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceRegion", "UpdatedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceRegion", "TransportVehicleClearanceId", "dbo.TransportVehicleClearance", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceRegion", "RegionId", "dbo.Region", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceRegion", "CreatedByUserId", "dbo.User", "Id");
            AddForeignKey("dbo.TransportVehicleClearanceBalance", "TransportVehicleId", "dbo.TransportVehicle", "Id");
        }
    }
}
