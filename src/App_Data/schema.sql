-- Schema of the site's SQLite database (App_Data/final.db), with the first admin account.
CREATE TABLE users (Id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT, Email TEXT, Description TEXT,
    Password TEXT, type TEXT, FileName TEXT, Block TEXT);
CREATE TABLE People (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Doner_id int, Country TEXT,
    City TEXT, Area TEXT, Description TEXT);
CREATE TABLE Categories (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT);
CREATE TABLE Events (Id INTEGER PRIMARY KEY AUTOINCREMENT, Cid int, Nid int, Nname TEXT,
    Description TEXT, Datte TEXT, Going int);
CREATE TABLE Funds (Id INTEGER PRIMARY KEY AUTOINCREMENT, User_id int, Ngo_id int, Ammount int, card TEXT);
CREATE TABLE Gones (Id INTEGER PRIMARY KEY AUTOINCREMENT, Uid int, Eid int);
CREATE TABLE Comments (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Email TEXT, Comment1 TEXT, Subject TEXT);
INSERT INTO users (name, Email, Description, Password, type, FileName, Block)
    VALUES ('admin', 'admin@final.local', 'First admin', 'admin123', 'ADMIN', '1.jpg', 'FINE');
