-- Clears the recommended flag of every membership package but the given one and returns the
-- number of those packages in totalRecords (MembershipService.SetRecommendedMembershipPackage;
-- the same as its LINQ fallback).
DROP PROCEDURE IF EXISTS SP_SetRecommendedMembershipPackage;
CREATE PROCEDURE SP_SetRecommendedMembershipPackage(IN packageId INT, IN currentUserId INT, OUT totalRecords INT)
BEGIN
    UPDATE MembershipPackage p
    SET p.IsRecommended = 0, p.LastUpdatedByUserId = currentUserId, p.UpdatedOn = NOW()
    WHERE p.Id <> packageId;
    SELECT COUNT(*) INTO totalRecords FROM MembershipPackage p WHERE p.Id <> packageId;
END
