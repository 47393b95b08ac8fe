-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). Rows the company, customer, formula, bonus and membership screens need:
-- the formula parameters 1-7 that FormulaController.CalculateFormulaParameter switches on (1 wage ... 7 promotion,
-- each naming its PRM_ function and the parameters of FormulaParameterService.Calculate*), the setting that runs
-- the shipped SP_ procedures, the preselected country (with a city and a town) a company registration takes its
-- address from, the store destination type of a registered company's own destination, and the lookups the forms
-- choose from that have no screen of their own.
INSERT INTO FormulaParameter (Id, FormulaParameterName, SqlFunctionName, SqlFunctionParameterNames, Description, IsDeleted, CreatedOn, CreatedByUserId) VALUES
(1, 'Ücret', 'PRM_WAGE', '@dateFrom, @dateTo, @transportVehicleId, @transportVehicleTypeId, @regionId, @transportVehicleCategoryId', 'Araç tipine, bölgeye ve kategoriye göre sefer ücreti', 0, NOW(), 1),
(2, 'Hizmet primi', 'PRM_BONUS', '@transportVehicleId, @dateFrom, @dateTo, @transportDestinationId', 'Yükleme noktasına göre hizmet primi', 0, NOW(), 1),
(3, 'Yakıt farkı', 'PRM_FUEL_DIFF', '@transportVehicleId, @dateFrom, @dateTo', 'Yakıt fiyat farkı', 0, NOW(), 1),
(4, 'Ücret kesintisi', 'PRM_WAGE_CUT', '@transportVehicleId, @dateFrom, @dateTo', 'Ücretten yapılan kesintiler', 0, NOW(), 1),
(5, 'Otoyol ve köprü', 'PRM_TOLL_FEE', '@transportVehicleId, @dateFrom, @dateTo', 'Otoyol ve köprü geçiş ücretleri', 0, NOW(), 1),
(6, 'Kilometre primi', 'PRM_KM_BONUS', '@transportVehicleId, @dateFrom, @dateTo, @materialProductGroupId, @cityId', 'Malzeme grubuna ve ile göre kilometre primi', 0, NOW(), 1),
(7, 'Promosyon', 'PRM_PROMOTION', '@promotionTypeId, @dateFrom, @dateTo, @transportVehicleId, @transportVehicleTypeId, @regionId, @transportDestinationId, @materialProductGroupId', 'Promosyon primi', 0, NOW(), 1);
GO
INSERT INTO Setting (Name, Value) VALUES ('commonsettings.usestoredproceduresifsupported', 'True');
GO
INSERT INTO Country (Id, CountryName, TwoLetterIsoCode, PreSelected, IsActive) VALUES (1, 'Türkiye', 'TR', 1, 1);
GO
INSERT INTO City (Id, CountryId, CityName, CityCode, DisplayOrder) VALUES (1, 1, 'İstanbul', '34', 1);
GO
INSERT INTO Town (Id, CityId, TownName, TownCode) VALUES (1, 1, 'Kadıköy', '3401');
GO
INSERT INTO TransportDestinationType (DestinationTypeName, IsWarehouse, IsStore, IsRoute, IsDeleted, CreatedOn, CreatedByUserId) VALUES ('Mağaza', 0, 1, 0, 0, NOW(), 1);
GO
INSERT INTO PriceType (Id, PriceTypeName) VALUES (1, 'Ton'), (2, 'Sefer');
GO
INSERT INTO BonusType (Id, Name, IsDeleted, CreatedUserId, CreatedOn) VALUES (1, 'Sefer primi', 0, 1, NOW());
GO
INSERT INTO TransferType (Id, TransferTypeName, TransferTypeCode, BonusTypeId) VALUES (1, 'Depodan mağazaya', 100, 1), (2, 'Depolar arası', 110, 1);
GO
INSERT INTO InvoiceStatus (Id, StatusDescription, IsDefault, IsPaymentReceived, IsPaymentRefunded) VALUES
(1, 'Ödeme bekleniyor', 1, 0, 0), (2, 'Ödendi', 0, 1, 0), (3, 'İade edildi', 0, 0, 1);
GO
INSERT INTO CurrentAccountTransactionType (Id, Name, CreatedUserId, CreatedOn, IsDeleted) VALUES (1, 'Borç', 1, NOW(), 0), (2, 'Alacak', 1, NOW(), 0);
GO
INSERT INTO LocaleStringResource (LanguageId, ResourceName, ResourceValue) VALUES
(1, 'Web.Common.AddNew', 'Yeni ekle'), (2, 'Web.Common.AddNew', 'Add new'),
(1, 'Web.Common.BackToList', 'Listeye dön'), (2, 'Web.Common.BackToList', 'Back to list'),
(1, 'Web.Common.Search', 'Ara'), (2, 'Web.Common.Search', 'Search'),
(1, 'Web.Common.SaveNew', 'Kaydet ve yeni'), (2, 'Web.Common.SaveNew', 'Save and new'),
(1, 'Web.Common.SaveContinue', 'Kaydet ve devam et'), (2, 'Web.Common.SaveContinue', 'Save and continue'),
(1, 'Web.Common.Cancel', 'Vazgeç'), (2, 'Web.Common.Cancel', 'Cancel'),
(1, 'Web.Common.Edit', 'Düzenle'), (2, 'Web.Common.Edit', 'Edit'),
(1, 'Web.Common.Delete', 'Sil'), (2, 'Web.Common.Delete', 'Delete'),
(1, 'Web.Common.Detail', 'Detay'), (2, 'Web.Common.Detail', 'Detail'),
(1, 'Web.Common.ExportToExcel.All', 'Tümünü Excel''e aktar'), (2, 'Web.Common.ExportToExcel.All', 'Export all to Excel'),
(1, 'Web.Common.ExportExcelTemplate', 'Excel şablonu'), (2, 'Web.Common.ExportExcelTemplate', 'Excel template'),
(1, 'Web.Common.ImportFromExcel', 'Excel''den yükle'), (2, 'Web.Common.ImportFromExcel', 'Import from Excel'),
(1, 'Web.Common.DeleteSelectedAll', 'Listelenenlerin hepsini sil'), (2, 'Web.Common.DeleteSelectedAll', 'Delete all listed'),
(1, 'Web.Common.Fields.Id', 'No'), (2, 'Web.Common.Fields.Id', 'Id');
