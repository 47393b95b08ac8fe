/*
 * Entity Framework code-first migration that adds a menu item table whose rows can nest under one
 * another, plus a join table linking menu items to permission records. Up creates both tables with
 * their keys, foreign keys and indexes, and Down removes them in reverse dependency order. Up
 * needs an existing dbo.PermissionRecord table, because the join table references it.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SiteMenuItemTableAdded : DbMigration
    {
        public override void Up()
        {
            // ParentId is nullable, so top-level items have no parent. Its foreign key points back
            // at this table without cascade delete, so an item that still has children cannot be
            // deleted.
            CreateTable(
                "dbo.SiteMenuItem",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ParentId = c.Int(),
                        Title = c.String(nullable: false, maxLength: 500),
                        Type = c.String(nullable: false),
                        Icon = c.String(),
                        Path = c.String(),
                        Action = c.String(),
                        Controller = c.String(),
                        Area = c.String(),
                        CssClass = c.String(),
                        IsActive = c.Boolean(nullable: false),
                        Permissions = c.String(),
                        Ordinal = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SiteMenuItem", t => t.ParentId)
                .Index(t => t.ParentId);
            
            // The composite key allows each menu item and permission pair only once. Cascade
            // delete removes a pair when either its menu item or its permission record is deleted.
            CreateTable(
                "dbo.SiteMenuItem_PermissionRecord_Mapping",
                c => new
                    {
                        SiteMenuItem_Id = c.Int(nullable: false),
                        PermissionRecord_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SiteMenuItem_Id, t.PermissionRecord_Id })
                .ForeignKey("dbo.SiteMenuItem", t => t.SiteMenuItem_Id, cascadeDelete: true)
                .ForeignKey("dbo.PermissionRecord", t => t.PermissionRecord_Id, cascadeDelete: true)
                .Index(t => t.SiteMenuItem_Id)
                .Index(t => t.PermissionRecord_Id);
        }

        public override void Down()
        {
            // The foreign keys go first, because a table cannot be dropped while a constraint
            // still references it.
            DropForeignKey("dbo.SiteMenuItem_PermissionRecord_Mapping", "PermissionRecord_Id", "dbo.PermissionRecord");
            DropForeignKey("dbo.SiteMenuItem_PermissionRecord_Mapping", "SiteMenuItem_Id", "dbo.SiteMenuItem");
            DropForeignKey("dbo.SiteMenuItem", "ParentId", "dbo.SiteMenuItem");
            DropIndex("dbo.SiteMenuItem_PermissionRecord_Mapping", new[] { "PermissionRecord_Id" });
            DropIndex("dbo.SiteMenuItem_PermissionRecord_Mapping", new[] { "SiteMenuItem_Id" });
            DropIndex("dbo.SiteMenuItem", new[] { "ParentId" });
            // The join table is dropped before dbo.SiteMenuItem because it references that table.
            DropTable("dbo.SiteMenuItem_PermissionRecord_Mapping");
            DropTable("dbo.SiteMenuItem");
        }
    }
}
