-- Deletes the role rows of a company category (CompanyService.DeleteCompanyCategoryRolesByCompanyCategoryId).
DROP PROCEDURE IF EXISTS SP_DeleteCompanyCategoryRolesByCompanyCategoryId;
CREATE PROCEDURE SP_DeleteCompanyCategoryRolesByCompanyCategoryId(IN companyCategoryId INT)
BEGIN
    DELETE r FROM CompanyCategoryRoles r WHERE r.CompanyCategoryId = companyCategoryId;
END
