-- The work sessions that CronJobBreak10Quit closes at 10:00; the EF model has no entity for it.
CREATE TABLE IF NOT EXISTS ProjectUser (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    StartDate DATETIME NOT NULL,
    EndDate DATETIME NULL
)
