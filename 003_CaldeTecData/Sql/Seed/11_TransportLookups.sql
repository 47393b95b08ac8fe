-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). Lookup rows of the transport screens: vehicle classes and categories,
-- fuel types, licence owners, request destination types (ids of TransportRequestDestinationTypeNames),
-- request and bidding statuses, loading types, the current account status 1 and the vehicle statuses
-- 1 and 9 (every new vehicle's daily out-of-service row takes status 9).
INSERT INTO TransportVehicleClass (Id, VehicleClassName, LegalClassCode) VALUES (1, 'Kamyon', 1), (2, 'Çekici', 2);
GO
INSERT INTO TransportVehicleCategory (Id, CategoryCode, CategoryDescription, TransportVehicleClassId, CreatedOn, AddedByUserId, IsDeleted) VALUES (1, 'K1', 'Kamyon', 1, NOW(), 1, 0), (2, 'C1', 'Çekici', 2, NOW(), 1, 0);
GO
INSERT INTO TransportVehicleFuelType (Id, FuelName) VALUES (1, 'Motorin'), (2, 'Benzin');
GO
INSERT INTO TransportVehicleLicenseOwner (Id, LicenseOwnerName, CompanyId) VALUES (1, 'Firma', 1), (2, 'Taşeron', NULL);
GO
INSERT INTO TransportRequestDestinationType (Id, DestinationType, IsLoadingDestination, IsUnloadingDestination, IsActive, IsStandart) VALUES (2, 'Yükleme', 1, 0, 1, 1), (3, 'Boşaltma', 0, 1, 1, 1);
GO
INSERT INTO TransportRequestStatus (Id, StatusDescription, IsDefaultStatus, IsPublished, IsCancelled, DisplayOrder, IsActive, IsStandart) VALUES (1, 'Taslak', 1, 0, 0, 1, 1, 1), (2, 'Yayında', 0, 1, 0, 2, 1, 1), (3, 'İptal Edildi', 0, 0, 1, 3, 1, 1);
GO
INSERT INTO TransportRequestBiddingStatus (Id, BiddingStatusDescription, IsDefaultStatus, IsBiddingClosed, IsBiddingAccepted, IsBiddingDenied, IsBiddingRevised, IsBiddingCancelled, IsActive, IsStandart) VALUES (1, 'Verildi', 1, 0, 0, 0, 0, 0, 1, 1), (2, 'Kabul Edildi', 0, 1, 1, 0, 0, 0, 1, 1), (3, 'Reddedildi', 0, 1, 0, 1, 0, 0, 1, 1), (4, 'Revize Edildi', 0, 0, 0, 0, 1, 0, 1, 1), (5, 'İptal Edildi', 0, 1, 0, 0, 0, 1, 1, 1);
GO
INSERT INTO LoadingType (Id, ParentId, Description, SortOrder, UetdsCode) VALUES (1, 0, 'Palet', 1, 'PLT'), (2, 0, 'Dökme', 2, 'DKM'), (3, 1, 'Euro palet', 1, 'EUR');
GO
INSERT INTO CurrentAccountStatus (Id, Name, CreatedUserId, CreatedOn, IsDeleted) VALUES (1, 'Aktif', 1, NOW(), 0);
GO
INSERT INTO TransportVehicleStatus (Id, TransportVehicleStatusName, IsWorking, IsDeleted, CreatedOn, CreatedByUserId) VALUES (1, 'Çalışıyor', 1, 0, NOW(), 1), (9, 'Diğer', 0, 0, NOW(), 1);
