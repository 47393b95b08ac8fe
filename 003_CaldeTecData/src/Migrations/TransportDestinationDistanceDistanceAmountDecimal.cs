#pragma warning disable CS1591

namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class TransportDestinationDistanceDistanceAmountDecimal : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.TransportDestinationDistance", "DistanceAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TransportDestinationDistance", "DistanceAmount", c => c.Int(nullable: false));
        }
    }
}
