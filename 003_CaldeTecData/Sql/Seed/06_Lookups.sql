-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). Lookup rows the code names by id.
INSERT INTO UETDSTransportNotificationStatus (Id, StatusName, StatusColorCode, IsDeleted, CreatedOn, CreatedByUserId) VALUES
(1, 'Kuyrukta', '#999999', 0, NOW(), 1), (2, 'Gönderildi', '#3c763d', 0, NOW(), 1), (3, 'Hata oluştu', '#a94442', 0, NOW(), 1),
(4, 'Güncellendi', '#31708f', 0, NOW(), 1), (5, 'İptal edildi', '#8a6d3b', 0, NOW(), 1);
GO
INSERT INTO UETDSTransportNotificationCancelCode (Id, CancelCode, CancelCodeDescription, IsDeleted, CreatedOn, CreatedByUserId) VALUES
(1, '1', 'Sefer iptal edildi', 0, NOW(), 1), (2, '2', 'Araç arızası', 0, NOW(), 1), (3, '3', 'Yük iptal edildi', 0, NOW(), 1),
(4, '4', 'Hatalı bildirim', 0, NOW(), 1), (5, '5', 'Diğer', 0, NOW(), 1);
GO
INSERT INTO TransportType (Id, TransportTypeName, UetdsCode, IsDefault, IsDeleted, IsDescriptionField, IsHazardous, CreatedOn, CreatedByUserId, LastUpdatedByUserId) VALUES
(1, 'Komple', '1', 1, 0, 0, 0, NOW(), 1, 1), (2, 'Parsiyel', '2', 0, 0, 0, 0, NOW(), 1, 1);
GO
INSERT INTO TransportOrderStatus (Id, TransportOrderStatusDescription, IsDefaultStatus, IsVehicleAssigned, IsFinalized, IsClosed, IsCancelled, DisplayOrder, IsActive, IsStandart, IsMoving) VALUES
(1, 'Açık', 1, 0, 0, 0, 0, 1, 1, 1, 0),
(2, 'Araç Atandı', 0, 1, 0, 0, 0, 2, 1, 1, 0),
(3, 'Yolda', 0, 1, 0, 0, 0, 3, 1, 1, 1),
(4, 'Tamamlandı', 0, 1, 1, 0, 0, 4, 1, 1, 0),
(5, 'Kapatıldı', 0, 1, 1, 1, 0, 5, 1, 1, 0),
(6, 'İptal Edildi', 0, 0, 0, 0, 1, 6, 1, 1, 0),
(9, 'Yüklendi', 0, 1, 0, 0, 0, 9, 1, 1, 1);
