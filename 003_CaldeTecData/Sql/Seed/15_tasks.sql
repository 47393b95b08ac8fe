-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures) for the background tasks: UpdateExchangeRateTask updates the
-- currencies only when automatic updates are on (the rate stand-in on 127.0.0.1:8095 answers it).
UPDATE Setting SET Value = 'True' WHERE Name = 'currencysettings.autoupdateenabled';
