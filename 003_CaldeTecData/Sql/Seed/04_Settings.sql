-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). The settings the code loads that need a value other than the default,
-- the addresses of the local stand-ins, the administration mail address (the seeded administrator's) and the
-- e-mail account (the local SMTP sink on port 2525).
INSERT INTO Setting (Name, Value) VALUES
('currencysettings.primarystorecurrencyid', '2'),
('currencysettings.primaryexchangeratecurrencyid', '2'),
('currencysettings.autoupdateenabled', 'False'),
('securitysettings.encryptionkey', '7b31c6e2a94d50f8'),
('securitysettings.forcesslforallpages', 'False'),
('securitysettings.enablexsrfprotectionforpublicstore', 'False'),
('securitysettings.honeypotenabled', 'False'),
('securitysettings.honeypotinputname', 'hpinput'),
('captchasettings.enabled', 'False'),
('captchasettings.showonloginpage', 'False'),
('captchasettings.showonregistrationpage', 'False'),
('captchasettings.showonpasswordrecoverypage', 'False'),
('seosettings.wwwrequirement', 'NoMatter'),
('seosettings.defaulttitle', 'CaldeTec'),
('seosettings.pagetitleseparator', ' - '),
('commonsettings.administrationmailaddresses', 'admin@caldetec.local'),
('emailaccountsettings.defaultemailaccountid', '1'),
('mediasettings.defaultfiledirectorypath', '~/App_Data/Documents'),
('mediasettings.defaultfoldernumber', '100'),
('storeinformationsettings.storeclosed', 'False'),
('exchangerateprovider.url', 'http://127.0.0.1:8095/kurlar/today.xml'),
('geonames.url', 'http://127.0.0.1:8094'),
('geonames.username', 'caldetec');
GO
INSERT INTO EmailAccount (Id, Email, DisplayName, IncomingHost, IncomingPort, OutgoingHost, OutgoingPort, Username, Password, EnableSsl, UseDefaultCredentials) VALUES
(1, 'noreply@caldetec.local', 'CaldeTec', NULL, NULL, '127.0.0.1', 2525, 'noreply@caldetec.local', 'smtp', 0, 0);
