-- Moves the published requests whose expiry date has passed to the given status
-- (Task_CloseExpiredTransportRequests); the affected row count goes back to the task.
DROP PROCEDURE IF EXISTS SP_CloseExpiredTransportRequests;
CREATE PROCEDURE SP_CloseExpiredTransportRequests(IN statusId INT)
BEGIN
    UPDATE TransportRequest r
    JOIN TransportRequestStatus s ON s.Id = r.TransportRequestStatusId
    SET r.TransportRequestStatusId = statusId, r.RecordUpdateDate = NOW()
    WHERE r.IsDeleted = 0 AND r.IsTemporary = 0
      AND r.TransportRequestExpireDate < NOW()
      AND s.IsPublished = 1 AND s.IsCancelled = 0
      AND r.TransportRequestStatusId <> statusId;
END
