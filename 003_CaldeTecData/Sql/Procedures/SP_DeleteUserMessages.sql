-- Marks messages deleted (UserMessageService.DeleteUserMessagesByIds): userMessages is a comma
-- separated list of ids; deleting 2 stamps the recipient row of currentUserId, any other value
-- stamps the sender deletion date, as the LINQ fallback does.
DROP PROCEDURE IF EXISTS SP_DeleteUserMessages;
CREATE PROCEDURE SP_DeleteUserMessages(IN userMessages LONGTEXT, IN currentUserId INT, IN deleting INT)
BEGIN
    IF deleting = 2 THEN
        UPDATE UserMessageRecipient r
        SET r.MessageDeletedByReceiverDate = NOW()
        WHERE r.ReceiverUserId = currentUserId
          AND FIND_IN_SET(r.UserMessageId, REPLACE(userMessages, ' ', '')) > 0;
    ELSE
        UPDATE UserMessage m
        SET m.MessageDeletedBySenderDate = NOW()
        WHERE FIND_IN_SET(m.Id, REPLACE(userMessages, ' ', '')) > 0;
    END IF;
END
