-- Deletes the dashboard panels assigned to a user and returns how many in totalRecords
-- (DashboardPanelService.DeleteDashboardPanelsByUserId).
DROP PROCEDURE IF EXISTS SP_DeleteDashboardPanelsByUserId;
CREATE PROCEDURE SP_DeleteDashboardPanelsByUserId(IN userId INT, OUT totalRecords INT)
BEGIN
    DELETE d FROM DashboardPanelUser d WHERE d.UserId = userId;
    SET totalRecords = ROW_COUNT();
END
