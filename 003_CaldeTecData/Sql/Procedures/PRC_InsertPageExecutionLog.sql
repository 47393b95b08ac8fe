-- Writes one page timing row (TransportOrderService.InsertPageExecutionLog); ExecutionTime is the
-- text of a TimeSpan.
DROP PROCEDURE IF EXISTS PRC_InsertPageExecutionLog;
CREATE PROCEDURE PRC_InsertPageExecutionLog(IN Action VARCHAR(200), IN ActionType VARCHAR(200),
    IN Controller VARCHAR(200), IN Message LONGTEXT, IN ExecutionTime VARCHAR(50), IN CreatedByUserId INT)
BEGIN
    INSERT INTO PageExecutionLog (Action, ActionType, Controller, Message, ExecutionTime, CreatedByUserId, CreatedOn)
    VALUES (Action, ActionType, Controller, Message, ExecutionTime, CreatedByUserId, NOW());
END
