-- Deletes the transportation licence rows of a company category (CompanyService). The caller
-- names it SP_DeleteCompanyCategoryTransportationLicensesByCompanyCategoryId, 65 characters; MariaDB
-- names are at most 64, so it stands under the first 64 and the executor cuts longer names to 64.
DROP PROCEDURE IF EXISTS SP_DeleteCompanyCategoryTransportationLicensesByCompanyCategoryI;
CREATE PROCEDURE SP_DeleteCompanyCategoryTransportationLicensesByCompanyCategoryI(IN companyCategoryId INT)
BEGIN
    DELETE l FROM CompanyCategoryTransportationLicense l WHERE l.CompanyCategoryId = companyCategoryId;
END
