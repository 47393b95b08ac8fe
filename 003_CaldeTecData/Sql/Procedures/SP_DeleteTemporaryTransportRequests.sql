-- Deletes the temporary (draft) transport requests left from before today with their stops,
-- materials, invitees, files and questions (Task_DeleteTemporaryTransportRequests). A draft
-- that has an order, a bid or a message stays.
DROP PROCEDURE IF EXISTS SP_DeleteTemporaryTransportRequests;
CREATE PROCEDURE SP_DeleteTemporaryTransportRequests()
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_draft_request;
    CREATE TEMPORARY TABLE tmp_draft_request (Id INT PRIMARY KEY)
    SELECT r.Id FROM TransportRequest r
    WHERE r.IsTemporary = 1 AND r.TransportRequestCreateDate < CURDATE()
      AND NOT EXISTS (SELECT 1 FROM TransportOrder o WHERE o.TransportRequestId = r.Id)
      AND NOT EXISTS (SELECT 1 FROM TransportRequestBidding b WHERE b.TransportRequestId = r.Id)
      AND NOT EXISTS (SELECT 1 FROM UserMessage m WHERE m.TransportRequestId = r.Id);

    UPDATE TransportRequestDestinationMaterial m
    JOIN TransportRequestDestination d ON d.Id = m.TransportRequestDestinationId
    JOIN tmp_draft_request t ON t.Id = d.TransportRequestId
    SET m.LoadingTransportRequestDestinationMaterialId = NULL;
    DELETE m FROM TransportRequestDestinationMaterial m
    JOIN TransportRequestDestination d ON d.Id = m.TransportRequestDestinationId
    JOIN tmp_draft_request t ON t.Id = d.TransportRequestId;
    DELETE d FROM TransportRequestDestination d JOIN tmp_draft_request t ON t.Id = d.TransportRequestId;
    DELETE i FROM TransportRequestInvitee i JOIN tmp_draft_request t ON t.Id = i.TransportRequestId;
    DELETE f FROM TransportRequestFile f JOIN tmp_draft_request t ON t.Id = f.TransportRequestId;
    DELETE q FROM TransportRequestFaq q JOIN tmp_draft_request t ON t.Id = q.TransportRequestId;
    DELETE r FROM TransportRequest r JOIN tmp_draft_request t ON t.Id = r.Id;
    DROP TEMPORARY TABLE tmp_draft_request;
END
