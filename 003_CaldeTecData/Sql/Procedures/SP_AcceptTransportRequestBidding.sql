-- Accepts one bid of a transport request (TransportRequestBiddingService.AcceptTransportRequestBidding):
-- the bid gets the accepted status; every other bid of the request is denied, except a bid
-- already in a cancelled status, which gets the cancelled status.
DROP PROCEDURE IF EXISTS SP_AcceptTransportRequestBidding;
CREATE PROCEDURE SP_AcceptTransportRequestBidding(IN acceptedBiddingId INT, IN transportRequestId INT,
    IN acceptedStatusId INT, IN deniedStatusId INT, IN cancelledStatusId INT)
BEGIN
    UPDATE TransportRequestBidding b
    LEFT JOIN TransportRequestBiddingStatus s ON s.Id = b.TransportRequestBiddingStatusId
    SET b.TransportRequestBiddingStatusId = CASE
            WHEN b.Id = acceptedBiddingId THEN acceptedStatusId
            WHEN s.IsBiddingCancelled = 1 THEN cancelledStatusId
            ELSE deniedStatusId END,
        b.RecordUpdateDate = NOW()
    WHERE b.TransportRequestId = transportRequestId OR b.Id = acceptedBiddingId;
END
