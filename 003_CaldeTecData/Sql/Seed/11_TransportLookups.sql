-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). Lookup rows of the transport screens: vehicle classes and categories,
-- fuel types, licence owners, request destination types (ids of TransportRequestDestinationTypeNames),
-- request and bidding statuses, loading types (1 pallets, 2 parcels, 3 bulk, 4 containers, as the material validators
-- number them; pallets and containers have a drop-down child whose children are their sub-loading types, 14 the full
-- container), the current account status 1 and the vehicle statuses 1 and 9 (every new vehicle's daily out-of-service
-- row takes status 9).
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
INSERT INTO LoadingType (Id, ParentId, Description, SortOrder, InputControlTypeId, UetdsCode) VALUES (1, 0, 'Palet', 1, NULL, 'PLT'), (2, 0, 'Koli', 2, NULL, 'KOL'),
(3, 0, 'Dökme', 3, NULL, 'DKM'), (4, 0, 'Konteyner', 4, NULL, 'KON'), (5, 1, 'Palet tipi', 1, 30, ''), (6, 5, 'Euro palet', 1, NULL, 'EUR'),
(7, 5, 'Endüstriyel palet', 2, NULL, 'END'), (13, 4, 'Konteyner tipi', 1, 30, ''), (14, 13, 'Tam konteyner', 1, NULL, 'FCL'), (15, 13, 'Parsiyel', 2, NULL, 'LCL');
GO
INSERT INTO CurrentAccountStatus (Id, Name, CreatedUserId, CreatedOn, IsDeleted) VALUES (1, 'Aktif', 1, NOW(), 0);
GO
INSERT INTO TransportVehicleStatus (Id, TransportVehicleStatusName, IsWorking, IsDeleted, CreatedOn, CreatedByUserId) VALUES (1, 'Çalışıyor', 1, 0, NOW(), 1), (9, 'Diğer', 0, 0, NOW(), 1);
