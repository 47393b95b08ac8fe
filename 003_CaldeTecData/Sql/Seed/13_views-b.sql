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
