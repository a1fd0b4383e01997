-- Stand-in for the external users database's UsersView that FoodBankAzureContext reads (SQLite, with the SQL Server stand-in).
CREATE TABLE UsersView (Id INTEGER PRIMARY KEY, UserName TEXT, Password TEXT);
INSERT INTO UsersView (UserName, Password) VALUES ('volunteer', 'foodbank');
