-- Re-prices the orders of a customer rate card that is being deleted (TransportOrderService
-- .UpdateOldTransportOrdersForDeletedCustomRateCard, called before the card is soft deleted):
-- the card is marked deleted, then its orders are re-priced from the remaining cards as
-- UpdateTransportOrdersByCustomerRateCardId does; an order no card prices keeps its transfer type.
DROP PROCEDURE IF EXISTS UpdateTransportOrdersForDeletedCustomerRateCard;
CREATE PROCEDURE UpdateTransportOrdersForDeletedCustomerRateCard(IN customerRateCardId INT)
BEGIN
    UPDATE CustomerRateCard c SET c.IsDeleted = 1 WHERE c.Id = customerRateCardId;
    CALL UpdateTransportOrdersByCustomerRateCardId(customerRateCardId);
END
