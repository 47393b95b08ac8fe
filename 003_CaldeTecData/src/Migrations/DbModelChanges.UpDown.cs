/*
 * Creates seventeen tables for blocks and graves, land sections, news, FAQs, reservations,
 * holidays, inflation rates, item types, menu items, records, yearly prices and vehicle colours,
 * and drops them again. Up creates each referenced table before the table whose foreign key points
 * to it: BlockTypes before Blocks, Blocks before BlockGraves and LandSectionBlocks, and ItemTypes
 * before ItemTypeItems. Down reverses this by dropping the four foreign keys first and then every
 * table in reverse order. Only those four relations are checked by the database; every other ID
 * column holds plain values.
 */
namespace CaldeTec.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class DbModelChanges : DbMigration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. Each CreateTable adds
        /// one table with its columns, primary key and any foreign key. If one of these tables
        /// already exists, the database rejects the create and the migration fails.
        /// </summary>
        public override void Up()
        {
            // Lookup table without identity on ID, so every insert must supply its own unique ID;
            // a second row with ID 1 is rejected by the primary key. Blocks.TypeID points here,
            // which is why this table comes first.
            CreateTable(
                "dbo.BlockTypes",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 300, storeType: "nvarchar"),
                    })
                .PrimaryKey(t => t.ID);
            
            // Blocks get database-generated IDs. NK is required with at most 10 characters, and x
            // and y are required decimal(18,2), so 12.345 cannot be kept with three decimals. The
            // foreign key ties every TypeID to an existing BlockTypes.ID and is added without
            // cascade delete, the ForeignKey default, so a block type still in use cannot be
            // deleted. MegaBlockID is required but not tied to any table.
            CreateTable(
                "dbo.Blocks",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        NK = c.String(nullable: false, maxLength: 10, storeType: "nvarchar"),
                        FullText = c.String(maxLength: 2000, storeType: "nvarchar"),
                        TotalText = c.String(maxLength: 2000, storeType: "nvarchar"),
                        EEWRank = c.Int(nullable: false),
                        TypeID = c.Int(nullable: false),
                        Feeds = c.String(maxLength: 1000, storeType: "nvarchar"),
                        x = c.Decimal(nullable: false, precision: 18, scale: 2),
                        y = c.Decimal(nullable: false, precision: 18, scale: 2),
                        MegaBlockID = c.Int(nullable: false),
                        MpzIndex = c.Int(),
                        IsActive = c.Boolean(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 0),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.BlockTypes", t => t.TypeID);
            
            // Graves within a block. BlockID must match an existing Blocks.ID, so a block with
            // graves cannot be deleted. GraveNumber and PlaceNumber are required, up to 20
            // characters each. EndDate has precision 0, whole seconds only, while BeginDate keeps
            // the provider's default precision. width and height are required integers next to the
            // decimal x and y. PersonInChargeID is an optional fixed three-character code.
            CreateTable(
                "dbo.BlockGraves",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        GraveNumber = c.String(nullable: false, maxLength: 20, storeType: "nvarchar"),
                        PlaceNumber = c.String(nullable: false, maxLength: 20, storeType: "nvarchar"),
                        RowNumber = c.String(maxLength: 100, storeType: "nvarchar"),
                        WellNumber = c.String(maxLength: 100, storeType: "nvarchar"),
                        BeginDate = c.DateTime(),
                        EndDate = c.DateTime(precision: 0),
                        x = c.Decimal(nullable: false, precision: 18, scale: 2),
                        y = c.Decimal(nullable: false, precision: 18, scale: 2),
                        width = c.Int(nullable: false),
                        height = c.Int(nullable: false),
                        FormulaInRed = c.String(maxLength: 500, storeType: "nvarchar"),
                        FormulaInBlue = c.String(maxLength: 500, storeType: "nvarchar"),
                        FormulaInBlack = c.String(maxLength: 1000, storeType: "nvarchar"),
                        BlockID = c.Int(nullable: false),
                        PersonInChargeID = c.String(maxLength: 3, fixedLength: true, storeType: "nchar"),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.Blocks", t => t.BlockID);
            
            // Content-style table with titles, summary, nvarchar(max) content and URLs, required
            // count columns and content-kind flags, Price as decimal(18,2) and DamagePercent as an
            // int. Name is varchar rather than nvarchar, unlike the other text columns.
            // OrganisationID is a required fixed three-character code. There are no foreign keys,
            // so MyMenuID and the three nullable ReflectID columns accept any integer.
            CreateTable(
                "dbo.LandSections",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        displayOrder = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        Featured = c.Boolean(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 0),
                        Name = c.String(nullable: false, maxLength: 300, storeType: "varchar"),
                        EnabledFrom = c.DateTime(),
                        EnabledUntil = c.DateTime(),
                        AlternativeText = c.String(maxLength: 150, storeType: "nvarchar"),
                        LongTitle = c.String(maxLength: 350, storeType: "nvarchar"),
                        Summary = c.String(maxLength: 1000, storeType: "nvarchar"),
                        Content = c.String(storeType: "nvarchar(max)"),
                        ThumbnailImageURL = c.String(storeType: "nvarchar(max)"),
                        PreviewImageURL = c.String(),
                        DetailImageURL = c.String(storeType: "nvarchar(max)"),
                        LinkType = c.Int(nullable: false),
                        LinkUrl = c.String(storeType: "nvarchar(max)"),
                        ImagePosition = c.Int(nullable: false),
                        Layout = c.Int(nullable: false),
                        CommentCount = c.Int(nullable: false),
                        VoteCount = c.Int(nullable: false),
                        ViewCount = c.Int(nullable: false),
                        AccessCount = c.Int(nullable: false),
                        LinkCount = c.Int(nullable: false),
                        EmailCount = c.Int(nullable: false),
                        ContentText = c.Boolean(nullable: false),
                        ContentHtml = c.Boolean(nullable: false),
                        ContentXml = c.Boolean(nullable: false),
                        ContentFile = c.Boolean(nullable: false),
                        ContentUrl = c.Boolean(nullable: false),
                        MyMenuID = c.Int(nullable: false),
                        URLAdditional = c.String(storeType: "nvarchar(max)"),
                        OrganisationID = c.String(nullable: false, maxLength: 3, fixedLength: true, storeType: "nchar"),
                        DetailImageURLAlternativeText = c.String(maxLength: 800, storeType: "nvarchar"),
                        ThumbnailImageURLAlternativeText = c.String(maxLength: 800, storeType: "nvarchar"),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        DisplayPrice = c.Boolean(nullable: false),
                        PriceText = c.String(maxLength: 100, storeType: "nvarchar"),
                        DamagePercent = c.Int(nullable: false),
                        XmlSource = c.String(storeType: "nvarchar(max)"),
                        XmlUrl = c.String(storeType: "nvarchar(max)"),
                        VehicleReflectID = c.Int(),
                        DeceasedReflectID = c.Int(),
                        VehicleXmlReflectID = c.Int(),
                    })
                .PrimaryKey(t => t.ID);
            
            // Keyed by the pair (LandSectionID, BlockID): a pair can be stored once, while a
            // section may hold many blocks and a block many sections. Only BlockID is enforced,
            // against Blocks. ID is required but is neither key nor identity, so its value must be
            // supplied and may repeat. WellNumber is required here, up to 200 characters.
            CreateTable(
                "dbo.LandSectionBlocks",
                c => new
                    {
                        LandSectionID = c.Int(nullable: false),
                        BlockID = c.Int(nullable: false),
                        WellNumber = c.String(nullable: false, maxLength: 200, storeType: "nvarchar"),
                        RowNumber = c.String(maxLength: 200, storeType: "nvarchar"),
                        RegNumber = c.String(maxLength: 200, storeType: "nvarchar"),
                        Fee = c.Decimal(nullable: false, precision: 18, scale: 2),
                        ID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.LandSectionID, t.BlockID })
                .ForeignKey("dbo.Blocks", t => t.BlockID);

            // Question (up to 500) and Answer (up to 3000) are required. CreateUserId and
            // UpdateUserId are optional three-character codes, not integers. UpdateDate is
            // required, so an insert must give it a value even before any update.
            CreateTable(
                "dbo.FAQs",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Question = c.String(nullable: false, maxLength: 500, storeType: "nvarchar"),
                        Answer = c.String(nullable: false, maxLength: 3000, storeType: "nvarchar"),
                        DisplayOrder = c.Int(nullable: false),
                        IsPublic = c.Boolean(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 0),
                        CreateUserId = c.String(maxLength: 3, fixedLength: true, storeType: "nchar"),
                        UpdateDate = c.DateTime(nullable: false, precision: 0),
                        UpdateUserId = c.String(maxLength: 3, fixedLength: true, storeType: "nchar"),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // ReservationGUID is a required non-Unicode fixed 36-character string, the length of a
            // GUID written as 32 hex digits with four hyphens. BlockID and GraveNumber are
            // required but have no foreign key, so the database accepts values with no matching
            // block or grave. ExpiresAt keeps whole seconds. PriceWithVat and VatPrice are stored
            // as separate required decimals.
            CreateTable(
                "dbo.GraveReservations",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        ReservationGUID = c.String(nullable: false, maxLength: 36, fixedLength: true, unicode: false),
                        BlockID = c.Int(nullable: false),
                        GraveNumber = c.String(nullable: false, maxLength: 20, storeType: "nvarchar"),
                        ExpiresAt = c.DateTime(nullable: false, precision: 0),
                        PriceWithVat = c.Decimal(nullable: false, precision: 18, scale: 2),
                        VatPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        FuneralName = c.String(maxLength: 200, storeType: "nvarchar"),
                        ClientName = c.String(maxLength: 200, storeType: "nvarchar"),
                        FuneralPhone = c.String(maxLength: 100, storeType: "nvarchar"),
                        ClientPhone = c.String(maxLength: 100, storeType: "nvarchar"),
                    })
                .PrimaryKey(t => t.ID);
            
            // Date is required and Name optional. No unique index is created, so the same date can
            // be stored twice.
            CreateTable(
                "dbo.HolidayExceptions",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Date = c.DateTime(nullable: false, precision: 0),
                        Name = c.String(maxLength: 100, storeType: "nvarchar"),
                    })
                .PrimaryKey(t => t.ID);
            
            // Title, Description and VirtualPath are optional with lengths 200, 1000 and 500;
            // DisplayOrder is required but not unique.
            CreateTable(
                "dbo.HomeScreenInfoes",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Title = c.String(maxLength: 200, storeType: "nvarchar"),
                        Description = c.String(maxLength: 1000, storeType: "nvarchar"),
                        VirtualPath = c.String(maxLength: 500, storeType: "nvarchar"),
                        DisplayOrder = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // Date and Rate are both required. Rate is decimal(18,2), so 2.375 cannot be kept
            // beyond two decimals, and dates may repeat.
            CreateTable(
                "dbo.InflationRates",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Date = c.DateTime(nullable: false, precision: 0),
                        Rate = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.ID);
            
            // Like BlockTypes, ID has no identity and must be supplied by the inserter.
            // ItemTypeItems references this table, so it is created first.
            CreateTable(
                "dbo.ItemTypes",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 100, storeType: "nvarchar"),
                    })
                .PrimaryKey(t => t.ID);
            
            // ItemTypeID must match an existing ItemTypes.ID, so an item type with items cannot be
            // deleted. Head, leg, Nail, Correction, Engrave and Paint are six required flags;
            // Records and TechnologiesByYears carry coffin price columns under the same six words,
            // but no key links them.
            CreateTable(
                "dbo.ItemTypeItems",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100, storeType: "nvarchar"),
                        Head = c.Boolean(nullable: false),
                        leg = c.Boolean(nullable: false),
                        Nail = c.Boolean(nullable: false),
                        Correction = c.Boolean(nullable: false),
                        Engrave = c.Boolean(nullable: false),
                        Paint = c.Boolean(nullable: false),
                        displayOrder = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 0),
                        ItemTypeID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.ItemTypes", t => t.ItemTypeID);

            // ParentID and ContentReflectID are nullable with no foreign key, so the database
            // accepts any integer or null there. Url is fixed-length nchar(250), while Name and
            // Title are variable nvarchar.
            CreateTable(
                "dbo.MyMenuItems",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 150, storeType: "nvarchar"),
                        Title = c.String(maxLength: 300, storeType: "nvarchar"),
                        ParentID = c.Int(),
                        Url = c.String(maxLength: 250, fixedLength: true, storeType: "nchar"),
                        DisplayOrder = c.Int(nullable: false),
                        ContentReflectID = c.Int(),
                        MyMenuID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // Same column list as LandSections, including Name as varchar(300), the required
            // OrganisationID code and the nullable ReflectID integers. The one spelling difference
            // is DisplayOrder here against displayOrder there. A column change made to one table
            // is not carried to the other.
            CreateTable(
                "dbo.NewsItems",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        DisplayOrder = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        Featured = c.Boolean(nullable: false),
                        CreateDate = c.DateTime(nullable: false, precision: 0),
                        Name = c.String(nullable: false, maxLength: 300, storeType: "varchar"),
                        EnabledFrom = c.DateTime(),
                        EnabledUntil = c.DateTime(),
                        AlternativeText = c.String(maxLength: 150, storeType: "nvarchar"),
                        LongTitle = c.String(maxLength: 350, storeType: "nvarchar"),
                        Summary = c.String(maxLength: 1000, storeType: "nvarchar"),
                        Content = c.String(storeType: "nvarchar(max)"),
                        ThumbnailImageURL = c.String(storeType: "nvarchar(max)"),
                        PreviewImageURL = c.String(),
                        DetailImageURL = c.String(storeType: "nvarchar(max)"),
                        LinkType = c.Int(nullable: false),
                        LinkUrl = c.String(storeType: "nvarchar(max)"),
                        ImagePosition = c.Int(nullable: false),
                        Layout = c.Int(nullable: false),
                        CommentCount = c.Int(nullable: false),
                        VoteCount = c.Int(nullable: false),
                        ViewCount = c.Int(nullable: false),
                        AccessCount = c.Int(nullable: false),
                        LinkCount = c.Int(nullable: false),
                        EmailCount = c.Int(nullable: false),
                        ContentText = c.Boolean(nullable: false),
                        ContentHtml = c.Boolean(nullable: false),
                        ContentXml = c.Boolean(nullable: false),
                        ContentFile = c.Boolean(nullable: false),
                        ContentUrl = c.Boolean(nullable: false),
                        MyMenuID = c.Int(nullable: false),
                        URLAdditional = c.String(storeType: "nvarchar(max)"),
                        OrganisationID = c.String(nullable: false, maxLength: 3, fixedLength: true, storeType: "nchar"),
                        DetailImageURLAlternativeText = c.String(maxLength: 800, storeType: "nvarchar"),
                        ThumbnailImageURLAlternativeText = c.String(maxLength: 800, storeType: "nvarchar"),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        DisplayPrice = c.Boolean(nullable: false),
                        PriceText = c.String(maxLength: 100, storeType: "nvarchar"),
                        DamagePercent = c.Int(nullable: false),
                        XmlSource = c.String(storeType: "nvarchar(max)"),
                        XmlUrl = c.String(storeType: "nvarchar(max)"),
                        VehicleReflectID = c.Int(),
                        DeceasedReflectID = c.Int(),
                        VehicleXmlReflectID = c.Int(),
                    })
                .PrimaryKey(t => t.ID);
            
            // The widest table. A record has Number and Year, required three-character codes
            // PartnerID, PersonInCharge, PriceInformID and CreatedBy, and optional ModifyDate and
            // ModifyedBy. Measurements and most prices are nullable decimal(18,2). Fee, Price and
            // the twelve TechnologyCoffin Adult counts and prices are required, so inserts must
            // supply them even when zero. BlockID and BlockNumber are required, while
            // LandSectionBlockID, GraveReservationID, ItemTypeItemID and CoffinTypeID are
            // nullable. None of these ids has a foreign key, and nothing makes (Number, Year)
            // unique.
            CreateTable(
                "dbo.Records",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Number = c.Int(nullable: false),
                        Year = c.Int(nullable: false),
                        PartnerID = c.String(nullable: false, maxLength: 3, fixedLength: true, storeType: "nchar"),
                        PersonInCharge = c.String(nullable: false, maxLength: 3, fixedLength: true, storeType: "nchar"),
                        PriceInformID = c.String(nullable: false, maxLength: 3, fixedLength: true, storeType: "nchar"),
                        CreateDate = c.DateTime(nullable: false, precision: 0),
                        CreatedBy = c.String(nullable: false, maxLength: 3, fixedLength: true, storeType: "nchar"),
                        ModifyDate = c.DateTime(precision: 0),
                        ModifyedBy = c.String(maxLength: 3, fixedLength: true, storeType: "nchar"),
                        FeeSpent = c.Decimal(precision: 18, scale: 2),
                        Fee = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Height = c.Decimal(precision: 18, scale: 2),
                        Width = c.Decimal(precision: 18, scale: 2),
                        Length = c.Decimal(precision: 18, scale: 2),
                        ExcavationDepth = c.Decimal(precision: 18, scale: 2),
                        PricePerMeter = c.Decimal(precision: 18, scale: 2),
                        PriceForMeters = c.Decimal(precision: 18, scale: 2),
                        PriceForPerson = c.Decimal(precision: 18, scale: 2),
                        CoffinEngravingPrice = c.Decimal(precision: 18, scale: 2),
                        CoffinCorrectPrice = c.Decimal(precision: 18, scale: 2),
                        PriceForMonument = c.Decimal(precision: 18, scale: 2),
                        RaiseBy = c.Decimal(precision: 18, scale: 2),
                        CoffinPaintPrice = c.Decimal(precision: 18, scale: 2),
                        CoffinNailPrice = c.Decimal(precision: 18, scale: 2),
                        CoffinLegPrice = c.Decimal(precision: 18, scale: 2),
                        CoffinHeadPrice = c.Decimal(precision: 18, scale: 2),
                        TechnologyCoffinEngravingCountAdult = c.Int(nullable: false),
                        TechnologyCoffinPaintCountAdult = c.Int(nullable: false),
                        TechnologyCoffinCorrectCountAdult = c.Int(nullable: false),
                        TechnologyCoffinNailCountAdult = c.Int(nullable: false),
                        TechnologyCoffinLegCountAdult = c.Int(nullable: false),
                        TechnologyCoffinHeadCountAdult = c.Int(nullable: false),
                        TechnologyCoffinEngravingPriceAdult = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TechnologyCoffinPaintPriceAdult = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TechnologyCoffinCorrectPriceAdult = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TechnologyCoffinNailPriceAdult = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TechnologyCoffinLegPriceAdult = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TechnologyCoffinHeadPriceAdult = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        BlockNumber = c.String(nullable: false, maxLength: 10, storeType: "nvarchar"),
                        index = c.Int(nullable: false),
                        BlockID = c.Int(nullable: false),
                        LandSectionBlockID = c.Int(),
                        WellNumber = c.String(maxLength: 100, storeType: "nvarchar"),
                        RowNumber = c.String(maxLength: 20, storeType: "nvarchar"),
                        RegNumber = c.String(maxLength: 20, storeType: "nvarchar"),
                        ItemNameDetail = c.String(maxLength: 200, storeType: "nvarchar"),
                        VehicleMake = c.String(maxLength: 100, storeType: "nvarchar"),
                        VehicleModel = c.String(maxLength: 100, storeType: "nvarchar"),
                        BodyNumber = c.String(maxLength: 100, storeType: "nvarchar"),
                        RegExpiration = c.DateTime(precision: 0),
                        GraveNumber = c.String(maxLength: 20, storeType: "nvarchar"),
                        GraveReservationID = c.Int(),
                        ItemTypeItemID = c.Int(),
                        CoffinClientTypeID = c.Int(nullable: false),
                        CoffinTypeID = c.Int(),
                        DeceasedClientTypeID = c.Int(nullable: false),
                        DeceasedTypeID = c.Int(nullable: false),
                        decAddress = c.String(maxLength: 300, fixedLength: true, storeType: "nchar"),
                        decRecordID = c.String(maxLength: 20, fixedLength: true, storeType: "nchar"),
                    })
                .PrimaryKey(t => t.ID);
            
            // Six required coffin prices per Year, PartnerID and PriceInformID, plus the
            // CoffinIsAdult flag. No unique index covers that combination, so two price rows for
            // the same year, partner, price code and flag can coexist.
            CreateTable(
                "dbo.TechnologiesByYears",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Year = c.Int(nullable: false),
                        PartnerID = c.String(nullable: false, maxLength: 3, fixedLength: true, storeType: "nchar"),
                        PriceInformID = c.String(nullable: false, maxLength: 3, fixedLength: true, storeType: "nchar"),
                        CoffinEngravingPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CoffinCorrectPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CoffinPaintPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CoffinNailPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CoffinLegPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CoffinHeadPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CoffinIsAdult = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // Colour names with identity IDs; Name is required, up to 100 characters, and not
            // unique.
            CreateTable(
                "dbo.VehicleColours",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100, storeType: "nvarchar"),
                    })
                .PrimaryKey(t => t.ID);
        }
        
        /// <summary>
        /// Runs when rolling back past this migration. The four foreign keys go first, so no table
        /// is still referenced when it is dropped; then all seventeen tables are dropped and their
        /// data is lost. Running Up again recreates them empty.
        /// </summary>
        public override void Down()
        {
            // Each call names the dependent table, its column and the principal table, the same
            // triple that Up's ForeignKey used, so it finds the constraint Up created.
            this.DropForeignKey("dbo.ItemTypeItems", "ItemTypeID", "dbo.ItemTypes");
            this.DropForeignKey("dbo.LandSectionBlocks", "BlockID", "dbo.Blocks");
            this.DropForeignKey("dbo.BlockGraves", "BlockID", "dbo.Blocks");
            // Blocks.TypeID is released last, after the two keys pointing at Blocks: the exact
            // reverse of the order Up added them.
            this.DropForeignKey("dbo.Blocks", "TypeID", "dbo.BlockTypes");
            // From here the tables go in exact reverse order of creation, which also puts every
            // dependent table before the table it referred to.
            this.DropTable("dbo.VehicleColours");
            this.DropTable("dbo.TechnologiesByYears");
            this.DropTable("dbo.Records");
            this.DropTable("dbo.NewsItems");
            this.DropTable("dbo.MyMenuItems");
            this.DropTable("dbo.ItemTypeItems");
            this.DropTable("dbo.ItemTypes");
            this.DropTable("dbo.InflationRates");
            this.DropTable("dbo.HomeScreenInfoes");
            this.DropTable("dbo.HolidayExceptions");
            this.DropTable("dbo.GraveReservations");
            this.DropTable("dbo.FAQs");
            this.DropTable("dbo.LandSectionBlocks");
            this.DropTable("dbo.LandSections");
            this.DropTable("dbo.BlockGraves");
            // Blocks and BlockTypes are dropped last, after every table that referred to them.
            this.DropTable("dbo.Blocks");
            this.DropTable("dbo.BlockTypes");
        }
    }
}
