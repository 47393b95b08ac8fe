namespace CaldeTec.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class ClientReferencesRemoved : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            DropForeignKey("dbo.ClientCompanySubscription", "ClientId", "dbo.Client");
            DropForeignKey("dbo.ClientCompanySubscription", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.ClientCompanySubscription", "SubscribedCompanyId", "dbo.Company");
            DropForeignKey("dbo.ClientCompanySubscription", "SubscribedUserId", "dbo.User");
            DropForeignKey("dbo.Client", "CompanyId", "dbo.Company");
            DropForeignKey("dbo.Client", "UserId", "dbo.User");
            DropForeignKey("dbo.TransportDestination", "ClientId", "dbo.Client");
            DropForeignKey("dbo.Customer", "ClientId", "dbo.Client");
            DropForeignKey("dbo.User", "ClientId", "dbo.Client");
            DropForeignKey("dbo.VehicleBrand", "ClientId", "dbo.Client");
            DropForeignKey("dbo.QueuedEmail", "ClientId", "dbo.Client");
            DropForeignKey("dbo.ActivityLog", "ClientId", "dbo.Client");
            DropForeignKey("dbo.Log", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportOrder", "ClientId", "dbo.Client");
            DropForeignKey("dbo.MaterialGroup", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportVehicleType", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportVehicleBoxType", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportVehicle", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportRequest", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportRequestBiddingStatus", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportRequestStatus", "ClientId", "dbo.Client");
            DropForeignKey("dbo.Material", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportRequestDestinationType", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportStatus", "ClientId", "dbo.Client");
            DropForeignKey("dbo.TransportOrderStatus", "ClientId", "dbo.Client");
            DropForeignKey("dbo.AccountingCashFlow", "ClientId", "dbo.Client");
            DropForeignKey("dbo.AccountingInvoice", "ClientId", "dbo.Client");
            DropForeignKey("dbo.AccountingRevenue", "ClientId", "dbo.Client");
            DropIndex("dbo.User", new[] { "ClientId" });
            DropIndex("dbo.TransportDestination", new[] { "ClientId" });
            DropIndex("dbo.Client", new[] { "UserId" });
            DropIndex("dbo.Client", new[] { "CompanyId" });
            DropIndex("dbo.ClientCompanySubscription", new[] { "ClientId" });
            DropIndex("dbo.ClientCompanySubscription", new[] { "CompanyId" });
            DropIndex("dbo.ClientCompanySubscription", new[] { "SubscribedCompanyId" });
            DropIndex("dbo.ClientCompanySubscription", new[] { "SubscribedUserId" });
            DropIndex("dbo.Customer", new[] { "ClientId" });
            DropIndex("dbo.VehicleBrand", new[] { "ClientId" });
            DropIndex("dbo.QueuedEmail", new[] { "ClientId" });
            DropIndex("dbo.ActivityLog", new[] { "ClientId" });
            DropIndex("dbo.Log", new[] { "ClientId" });
            DropIndex("dbo.TransportOrder", new[] { "ClientId" });
            DropIndex("dbo.MaterialGroup", new[] { "ClientId" });
            DropIndex("dbo.TransportVehicleType", new[] { "ClientId" });
            DropIndex("dbo.TransportVehicleBoxType", new[] { "ClientId" });
            DropIndex("dbo.TransportVehicle", new[] { "ClientId" });
            DropIndex("dbo.TransportRequest", new[] { "ClientId" });
            DropIndex("dbo.TransportRequestBiddingStatus", new[] { "ClientId" });
            DropIndex("dbo.TransportRequestStatus", new[] { "ClientId" });
            DropIndex("dbo.Material", new[] { "ClientId" });
            DropIndex("dbo.TransportRequestDestinationType", new[] { "ClientId" });
            DropIndex("dbo.TransportStatus", new[] { "ClientId" });
            DropIndex("dbo.TransportOrderStatus", new[] { "ClientId" });
            DropIndex("dbo.AccountingCashFlow", new[] { "ClientId" });
            DropIndex("dbo.AccountingInvoice", new[] { "ClientId" });
            DropIndex("dbo.AccountingRevenue", new[] { "ClientId" });
            DropColumn("dbo.User", "ClientId");
            DropColumn("dbo.TransportDestination", "ClientId");
            DropColumn("dbo.Customer", "ClientId");
            DropColumn("dbo.VehicleBrand", "ClientId");
            DropColumn("dbo.QueuedEmail", "ClientId");
            DropColumn("dbo.ActivityLog", "ClientId");
            DropColumn("dbo.Log", "ClientId");
            DropColumn("dbo.TransportOrder", "ClientId");
            DropColumn("dbo.MaterialGroup", "ClientId");
            DropColumn("dbo.TransportVehicleType", "ClientId");
            DropColumn("dbo.TransportVehicleBoxType", "ClientId");
            DropColumn("dbo.TransportVehicle", "ClientId");
            DropColumn("dbo.TransportRequest", "ClientId");
            DropColumn("dbo.TransportRequestBiddingStatus", "ClientId");
            DropColumn("dbo.TransportRequestStatus", "ClientId");
            DropColumn("dbo.Material", "ClientId");
            DropColumn("dbo.TransportRequestDestinationType", "ClientId");
            DropColumn("dbo.TransportStatus", "ClientId");
            DropColumn("dbo.TransportOrderStatus", "ClientId");
            DropColumn("dbo.AccountingCashFlow", "ClientId");
            DropColumn("dbo.AccountingInvoice", "ClientId");
            DropColumn("dbo.AccountingRevenue", "ClientId");
            DropTable("dbo.Client");
            DropTable("dbo.ClientCompanySubscription");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.ClientCompanySubscription",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ClientId = c.Int(nullable: false),
                        CompanyId = c.Int(nullable: false),
                        SubscribedCompanyId = c.Int(nullable: false),
                        SubscribedUserId = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        UpdatedOn = c.DateTime(),
                        IsActive = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Client",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Fullname = c.String(nullable: false, maxLength: 500),
                        CompanyId = c.Int(nullable: false),
                        CompanyTypeId = c.Int(nullable: false),
                        ClientGroup = c.Int(nullable: false),
                        ClientCode = c.String(nullable: false, maxLength: 20),
                        ClientStatus = c.Int(),
                        VATNumber = c.Int(),
                        SubscribingPrice = c.Int(),
                        UserId = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        UpdatedOn = c.DateTime(),
                        IsActive = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        Currently = c.String(maxLength: 150),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.AccountingRevenue", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.AccountingInvoice", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.AccountingCashFlow", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportOrderStatus", "ClientId", c => c.Int());
            AddColumn("dbo.TransportStatus", "ClientId", c => c.Int());
            AddColumn("dbo.TransportRequestDestinationType", "ClientId", c => c.Int());
            AddColumn("dbo.Material", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportRequestStatus", "ClientId", c => c.Int());
            AddColumn("dbo.TransportRequestBiddingStatus", "ClientId", c => c.Int());
            AddColumn("dbo.TransportRequest", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicle", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportVehicleBoxType", "ClientId", c => c.Int());
            AddColumn("dbo.TransportVehicleType", "ClientId", c => c.Int());
            AddColumn("dbo.MaterialGroup", "ClientId", c => c.Int());
            AddColumn("dbo.TransportOrder", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.Log", "ClientId", c => c.Int());
            AddColumn("dbo.ActivityLog", "ClientId", c => c.Int());
            AddColumn("dbo.QueuedEmail", "ClientId", c => c.Int());
            AddColumn("dbo.VehicleBrand", "ClientId", c => c.Int());
            AddColumn("dbo.Customer", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.TransportDestination", "ClientId", c => c.Int(nullable: false));
            AddColumn("dbo.User", "ClientId", c => c.Int());
            CreateIndex("dbo.AccountingRevenue", "ClientId");
            CreateIndex("dbo.AccountingInvoice", "ClientId");
            CreateIndex("dbo.AccountingCashFlow", "ClientId");
            CreateIndex("dbo.TransportOrderStatus", "ClientId");
            CreateIndex("dbo.TransportStatus", "ClientId");
            CreateIndex("dbo.TransportRequestDestinationType", "ClientId");
            CreateIndex("dbo.Material", "ClientId");
            CreateIndex("dbo.TransportRequestStatus", "ClientId");
            CreateIndex("dbo.TransportRequestBiddingStatus", "ClientId");
            CreateIndex("dbo.TransportRequest", "ClientId");
            CreateIndex("dbo.TransportVehicle", "ClientId");
            CreateIndex("dbo.TransportVehicleBoxType", "ClientId");
            CreateIndex("dbo.TransportVehicleType", "ClientId");
            CreateIndex("dbo.MaterialGroup", "ClientId");
            CreateIndex("dbo.TransportOrder", "ClientId");
            CreateIndex("dbo.Log", "ClientId");
            CreateIndex("dbo.ActivityLog", "ClientId");
            CreateIndex("dbo.QueuedEmail", "ClientId");
            CreateIndex("dbo.VehicleBrand", "ClientId");
            CreateIndex("dbo.Customer", "ClientId");
            CreateIndex("dbo.ClientCompanySubscription", "SubscribedUserId");
            CreateIndex("dbo.ClientCompanySubscription", "SubscribedCompanyId");
            CreateIndex("dbo.ClientCompanySubscription", "CompanyId");
            CreateIndex("dbo.ClientCompanySubscription", "ClientId");
            CreateIndex("dbo.Client", "CompanyId");
            CreateIndex("dbo.Client", "UserId");
            CreateIndex("dbo.TransportDestination", "ClientId");
            CreateIndex("dbo.User", "ClientId");
            AddForeignKey("dbo.AccountingRevenue", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.AccountingInvoice", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.AccountingCashFlow", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportOrderStatus", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportStatus", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportRequestDestinationType", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.Material", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportRequestStatus", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportRequestBiddingStatus", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportRequest", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportVehicle", "ClientId", "dbo.Client", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TransportVehicleBoxType", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportVehicleType", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.MaterialGroup", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportOrder", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.Log", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.ActivityLog", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.QueuedEmail", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.VehicleBrand", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.User", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.Customer", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.TransportDestination", "ClientId", "dbo.Client", "Id");
            AddForeignKey("dbo.Client", "UserId", "dbo.User", "Id");
            AddForeignKey("dbo.Client", "CompanyId", "dbo.Company", "Id");
            AddForeignKey("dbo.ClientCompanySubscription", "SubscribedUserId", "dbo.User", "Id");
            AddForeignKey("dbo.ClientCompanySubscription", "SubscribedCompanyId", "dbo.Company", "Id");
            AddForeignKey("dbo.ClientCompanySubscription", "CompanyId", "dbo.Company", "Id");
            AddForeignKey("dbo.ClientCompanySubscription", "ClientId", "dbo.Client", "Id");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202010071342311_Client-References-Removed"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(ClientReferencesRemoved));
    }
}
