-- The counter of the next transport order number TE{yy}{MM}{000000}
-- (TransportOrderService.GetCurrentTransportOrderNumber): one more than the highest counter
-- among the numbers of the current month, so the sequence starts at 1 each month.
DROP PROCEDURE IF EXISTS GetNewtransportOrderNumber;
CREATE PROCEDURE GetNewtransportOrderNumber()
BEGIN
    SELECT CAST(COALESCE(MAX(CAST(SUBSTRING(o.TransportOrderNumber, 7) AS UNSIGNED)), 0) + 1 AS INT) AS Number
    FROM TransportOrder o
    WHERE o.TransportOrderNumber LIKE CONCAT('TE', DATE_FORMAT(CURDATE(), '%y%m'), '%');
END
