-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). The administrator: admin@caldetec.local, password Admin123!
-- (PasswordFormatId 1 = Hashed: uppercase hex SHA1 of password + salt).
INSERT INTO User (Id, UserGuid, CompanyId, Email, Password, PasswordFormatId, PasswordSalt, IsPasswordChanged, IsActive, BeforeAfterTransportOrderCreateTime, IsDeleted, IsSystemAccount, SystemName, UserAddedDate, LastActivityDate, IsMainContactPerson, IsTruckDriver, FirstName, LastName)
VALUES (1, '6f1c7e0a-3b7d-4c52-9a55-0c1f5a3e2b10', NULL, 'admin@caldetec.local', 'E5A4C0BF9159A249AA1F4144D82E52EF68715D4C', 1, 'c4ld3t3c', 0, 1, 0, 0, 0, NULL, NOW(), NOW(), 0, 0, 'Sistem', 'Yöneticisi');
GO
INSERT INTO User_UserRole_Mapping (User_Id, UserRole_Id) SELECT 1, Id FROM UserRole WHERE SystemName = 'SystemAdministrator';
