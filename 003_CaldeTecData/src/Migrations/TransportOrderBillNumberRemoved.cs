/*
 * Up drops the BillNumber column from dbo.TransportOrder. Down re-adds it as an unbounded nullable
 * string, which starts empty.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TransportOrderBillNumberRemoved : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.TransportOrder", "BillNumber");
        }
        
        public override void Down()
        {
            AddColumn("dbo.TransportOrder", "BillNumber", c => c.String());
        }
    }
}
