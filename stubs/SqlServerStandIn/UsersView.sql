-- Stand-in for the external users database's UsersView that FoodBankAzureContext reads (SQLite, with the SQL Server stand-in).
-- Password holds the ASP.NET Core Identity PasswordHasher hash; the user logs in as volunteer / foodbank.
CREATE TABLE UsersView (Id INTEGER PRIMARY KEY, UserName TEXT, Password TEXT);
INSERT INTO UsersView (UserName, Password) VALUES ('volunteer', 'AQAAAAIAAYagAAAAEOubHyFBqDnI1SdVb3C2Xr/v/T2w5DYtRTGc8AdJWUv8lnktk1ut+kCCr+2GGYUTEg==');
