-- The log table PRC_InsertPageExecutionLog writes to; the EF model has no entity for it.
CREATE TABLE IF NOT EXISTS PageExecutionLog (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Action VARCHAR(200) NOT NULL,
    ActionType VARCHAR(200) NOT NULL,
    Controller VARCHAR(200) NOT NULL,
    Message LONGTEXT NOT NULL,
    ExecutionTime VARCHAR(50) NOT NULL,
    CreatedByUserId INT NOT NULL,
    CreatedOn DATETIME NOT NULL
)
