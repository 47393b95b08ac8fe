/*
 * Migration that changes dbo.TransportOrderWaybill.WaybillNumber from a non-nullable int to a
 * string of up to 50 characters.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class TransportOrderWaybillWaybillNumberFieldUpdated : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.TransportOrderWaybill", "WaybillNumber", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            // Down converts the stored text back to a non-nullable int, so it needs every existing
            // value to be numeric and non-null.
            AlterColumn("dbo.TransportOrderWaybill", "WaybillNumber", c => c.Int(nullable: false));
        }
    }
}
