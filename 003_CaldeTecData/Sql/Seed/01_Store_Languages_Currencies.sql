-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). The store, the languages (tr-TR first) and the currencies; the
-- currency ids follow the code (the rate card import saves Turkish lira as currency 2).
INSERT INTO Store (Id, Name, Url, SslEnabled, SecureUrl) VALUES (1, 'CaldeTec', 'http://127.0.0.1:8080/', 0, 'https://127.0.0.1/');
GO
INSERT INTO Language (Id, Name, LanguageCulture, UniqueSeoCode, FlagImageFileName, Rtl, DefaultCurrencyId, Published, DisplayOrder) VALUES
(1, 'Türkçe', 'tr-TR', 'tr', 'tr.png', 0, 2, 1, 1),
(2, 'English', 'en-US', 'en', 'us.png', 0, 1, 1, 2);
GO
INSERT INTO Currency (Id, Name, CurrencyCode, CurrencySymbol, DisplayLocale, CustomFormatting, Rate, Published, DisplayOrder, CreatedOn, UpdatedOn) VALUES
(2, 'Türk Lirası', 'TRY', '₺', 'tr-TR', '', 1, 1, 1, NOW(), NOW()),
(1, 'US Dollar', 'USD', '$', 'en-US', '', 1, 1, 2, NOW(), NOW()),
(3, 'Euro', 'EUR', '€', '', '', 1, 1, 3, NOW(), NOW());
