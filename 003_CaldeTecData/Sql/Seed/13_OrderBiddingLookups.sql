-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). Lookup rows the transport order and bidding screens name by id or by
-- name: the vehicle statuses a vehicle assignment sets (5 at its own warehouse, 8 elsewhere, 6 when taken off an
-- order; "Müsait" and "Taşımada" are looked up by name), the closed bidding status of the bidding detail, and the
-- default transport status a vehicle assignment requires.
INSERT INTO TransportVehicleStatus (Id, TransportVehicleStatusName, IsWorking, IsDeleted, CreatedOn, CreatedByUserId) VALUES
(5, 'Yüklemede', 1, 0, NOW(), 1), (6, 'Müsait', 1, 0, NOW(), 1), (8, 'Taşımada', 1, 0, NOW(), 1);
GO
INSERT INTO TransportRequestBiddingStatus (Id, BiddingStatusDescription, IsDefaultStatus, IsBiddingClosed, IsBiddingAccepted, IsBiddingDenied, IsBiddingRevised, IsBiddingCancelled, IsActive, IsStandart) VALUES
(6, 'Kapandı', 0, 1, 0, 0, 0, 0, 1, 1);
GO
INSERT INTO TransportStatus (TransportStatusDescription, IsDefault, IsLoadingStatus, IsUnloadingStatus, IsCompletedStatus, StatusSequence, IsForLoading, IsForUnloading, IsActive, IsStandart) VALUES
('Yolda', 1, 0, 0, 0, 1, 0, 0, 1, 1);
GO
-- The sheet names of the vehicle Excel template (the export fails on two sheets of the same name).
INSERT INTO LocaleStringResource (LanguageId, ResourceName, ResourceValue) VALUES
(1, 'web.transportorders.transportvehicles', 'Araçlar'), (2, 'web.transportorders.transportvehicles', 'Vehicles'),
(1, 'Web.TransportVehicles.Types.Fields.VehicleTypeDescription', 'Araç Tipi'), (2, 'Web.TransportVehicles.Types.Fields.VehicleTypeDescription', 'Vehicle type'),
(1, 'Web.TransportVehicles.Fields.VehicleOwnershipId', 'Sahiplik Durumu'), (2, 'Web.TransportVehicles.Fields.VehicleOwnershipId', 'Ownership'),
(1, 'Web.TransportVehicles.Fields.TransportVehicleCategory', 'Araç Kategorisi'), (2, 'Web.TransportVehicles.Fields.TransportVehicleCategory', 'Vehicle category'),
(1, 'Web.TransportVehicles.Fields.TransportVehicleLicenseOwner', 'Ruhsat Sahibi'), (2, 'Web.TransportVehicles.Fields.TransportVehicleLicenseOwner', 'Licence owner'),
(1, 'Web.TransportVehicles.Fields.TransportVehicleFuelType', 'Yakıt Tipi'), (2, 'Web.TransportVehicles.Fields.TransportVehicleFuelType', 'Fuel type'),
(1, 'Web.TransportVehicles.Fields.ChassisOwnershipType', 'Şasi Sahipliği'), (2, 'Web.TransportVehicles.Fields.ChassisOwnershipType', 'Chassis ownership'),
(1, 'Web.TransportVehicles.Fields.AirConOwnershipType', 'Klima Sahipliği'), (2, 'Web.TransportVehicles.Fields.AirConOwnershipType', 'Air conditioner ownership'),
(1, 'Web.TransportVehicles.Fields.LiftOwnershipType', 'Asansör Sahipliği'), (2, 'Web.TransportVehicles.Fields.LiftOwnershipType', 'Lift ownership'),
(1, 'Web.TransportVehicles.Fields.TollType', 'Geçiş Tipi'), (2, 'Web.TransportVehicles.Fields.TollType', 'Toll type'),
(1, 'Web.TransportVehicles.Fields.TransportVehicleClass', 'Araç Sınıfı'), (2, 'Web.TransportVehicles.Fields.TransportVehicleClass', 'Vehicle class'),
(1, 'Web.TransportVehicles.Fields.TransportVehicleTillTypeName', 'Kasa Markası'), (2, 'Web.TransportVehicles.Fields.TransportVehicleTillTypeName', 'Body brand'),
(1, 'Web.TransportVehicles.Fields.TransportVehicleClimateTypeName', 'Klima Markası'), (2, 'Web.TransportVehicles.Fields.TransportVehicleClimateTypeName', 'Climate unit brand'),
(1, 'Web.TransportVehicles.Fields.TransportVehicleLiftTypeName', 'Asansör Markası'), (2, 'Web.TransportVehicles.Fields.TransportVehicleLiftTypeName', 'Lift brand'),
(1, 'Web.TransportVehicleInsuranceCompany', 'Sigorta Firması'), (2, 'Web.TransportVehicleInsuranceCompany', 'Insurance company');
GO
-- The attachment statuses of a transport order's documents (a new attachment takes the default one; approving and
-- rejecting an upload set the other two).
INSERT INTO TransportOrderAttachmentStatus (Id, StatusDescription, IsDefaultStatus, IsApprovedStatus, IsRejectedStatus, IsActive, DisplayOrder, CreatedOn, CreatedByUserId) VALUES
(1, 'Onay bekliyor', 1, 0, 0, 1, 1, NOW(), 1), (2, 'Onaylandı', 0, 1, 0, 1, 2, NOW(), 1), (3, 'Reddedildi', 0, 0, 1, 1, 3, NOW(), 1);
GO
-- The file types of a transport request (a project request needs an owner's file and an offer template).
INSERT INTO TransportRequestFileType (Id, FileTypeDescription, IsActive, IsOfferTemplate, CreatedOn, CreatedByUserId) VALUES
(1, 'Şartname', 1, 0, NOW(), 1), (2, 'Teklif şablonu', 1, 1, NOW(), 1);
GO
-- The closed request status (not default, published or cancelled) that finalizing a project request or accepting a
-- bidding sets.
INSERT INTO TransportRequestStatus (Id, StatusDescription, IsDefaultStatus, IsPublished, IsCancelled, DisplayOrder, IsActive, IsStandart) VALUES
(4, 'Kapandı', 0, 0, 0, 4, 1, 1);
