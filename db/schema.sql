-- MariaDB schema for the two jobs of PartSmartApp: the tables and stored procedures the program's
-- library calls (names, parameters and columns exactly as the C# code sends and reads them).
-- Load as root: mariadb < db/schema.sql && mariadb < db/demo.sql
DROP DATABASE IF EXISTS winnetstar;
CREATE DATABASE winnetstar;
CREATE USER IF NOT EXISTS 'winnetstar'@'localhost' IDENTIFIED BY 'winnetstar';
GRANT ALL PRIVILEGES ON winnetstar.* TO 'winnetstar'@'localhost';
USE winnetstar;

CREATE TABLE Location (
  ID INT PRIMARY KEY,
  Name VARCHAR(50) NOT NULL
);

CREATE TABLE Users (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Username VARCHAR(50) NOT NULL UNIQUE,
  Password VARCHAR(50) NOT NULL
);

CREATE TABLE UserRoles (
  User_ID INT NOT NULL REFERENCES Users (ID),
  Role VARCHAR(50) NOT NULL,
  PRIMARY KEY (User_ID, Role)
);

-- Parts stocked at a location, with their store prices at each price level.
CREATE TABLE Inventory (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  LocationID INT NOT NULL REFERENCES Location (ID),
  PriceBook VARCHAR(10) NOT NULL,
  OEMVendorNumber VARCHAR(10) NOT NULL DEFAULT '',
  ItemNumber VARCHAR(50) NOT NULL,
  Description VARCHAR(255) NOT NULL DEFAULT '',
  AFS DECIMAL(12,4) NOT NULL DEFAULT 0,
  BrpOverrideQty DECIMAL(12,4) NOT NULL DEFAULT 0,
  CostStoreTotal DECIMAL(12,4) NOT NULL DEFAULT 0,
  ListStoreTotal DECIMAL(12,4) NOT NULL DEFAULT 0,
  TradeStoreTotal DECIMAL(12,4) NOT NULL DEFAULT 0,
  Special1StoreTotal DECIMAL(12,4) NOT NULL DEFAULT 0,
  Special2StoreTotal DECIMAL(12,4) NOT NULL DEFAULT 0,
  Special3StoreTotal DECIMAL(12,4) NOT NULL DEFAULT 0,
  PrimaryBin VARCHAR(10) NOT NULL DEFAULT '',
  UNIQUE (LocationID, PriceBook, ItemNumber)
);

-- The manufacturers' price books: parts that can be ordered but are not stocked.
CREATE TABLE Catalog (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  PriceBook VARCHAR(10) NOT NULL,
  OEMVendorNumber VARCHAR(10) NOT NULL DEFAULT '',
  ItemNumber VARCHAR(50) NOT NULL,
  Description VARCHAR(255) NOT NULL DEFAULT '',
  CostPrice DECIMAL(12,4) NOT NULL DEFAULT 0,
  ListPrice DECIMAL(12,4) NOT NULL DEFAULT 0,
  TradePrice DECIMAL(12,4) NOT NULL DEFAULT 0,
  UNIQUE (PriceBook, OEMVendorNumber, ItemNumber)
);

CREATE TABLE PartSmartMappedVendor (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  PartSmartOEM VARCHAR(10),
  PartSmartName VARCHAR(50),
  PriceBook VARCHAR(10),
  OEMVendorNumber VARCHAR(10)
);

CREATE TABLE PicklistType (
  ID INT PRIMARY KEY,
  PicklistType VARCHAR(50) NOT NULL
);

CREATE TABLE Picklist (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Company_ID INT NOT NULL DEFAULT 0,
  LocationID INT NOT NULL REFERENCES Location (ID),
  PicklistType_ID INT NOT NULL REFERENCES PicklistType (ID),
  Name VARCHAR(100) NOT NULL,
  ExternalID VARCHAR(50),
  Source VARCHAR(50) NOT NULL,
  Memo VARCHAR(255),
  CreatedDate DATETIME NOT NULL,
  LastModifiedDate DATETIME NOT NULL,
  LastModifiedBy VARCHAR(50) NOT NULL
);

CREATE TABLE PicklistDetail (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Picklist_ID INT NOT NULL REFERENCES Picklist (ID),
  LocationID INT NOT NULL,
  Pricebook_ID INT NOT NULL DEFAULT 0,
  Pricebook VARCHAR(10) NOT NULL DEFAULT '',
  OEMVendor_ID INT NOT NULL DEFAULT 0,
  OEMVendorNumber VARCHAR(10) NOT NULL DEFAULT '',
  OEMDivision VARCHAR(10) NOT NULL DEFAULT '',
  ItemNumber VARCHAR(50) NOT NULL,
  ItemDescription VARCHAR(255) NOT NULL DEFAULT '',
  QtyRequest DECIMAL(12,4) NOT NULL,
  Source VARCHAR(50) NOT NULL DEFAULT '',
  SourceMemo VARCHAR(255) NOT NULL DEFAULT ''
);

DELIMITER //

-- PTIdentity: the user's row when name and password match, then the user's roles.
CREATE PROCEDURE Login(IN User VARCHAR(50), IN Pw VARCHAR(50))
BEGIN
  SELECT u.Username FROM Users u WHERE u.Username = User AND u.Password = Pw;
  SELECT r.Role FROM UserRoles r JOIN Users u ON u.ID = r.User_ID WHERE u.Username = User AND u.Password = Pw;
END //

CREATE PROCEDURE GetPartSmartMappedVendors()
BEGIN
  SELECT m.ID, m.PartSmartOEM, m.PartSmartName, m.PriceBook, m.OEMVendorNumber FROM PartSmartMappedVendor m ORDER BY m.ID;
END //

-- ProductItem: the part in the location's inventory, else in the catalog of the price book and
-- vendor; Source says which. No row when the part is in neither.
CREATE PROCEDURE GetProductItem(IN LocationID INT, IN ItemNumber VARCHAR(50), IN PriceBook VARCHAR(10), IN OEMVendorNumber VARCHAR(10))
BEGIN
  IF EXISTS (SELECT 1 FROM Inventory i WHERE i.LocationID = LocationID AND i.PriceBook = PriceBook AND i.ItemNumber = ItemNumber) THEN
    SELECT 'Inventory' AS Source, i.Description, i.AFS, i.BrpOverrideQty, i.CostStoreTotal, i.ListStoreTotal, i.TradeStoreTotal,
           i.Special1StoreTotal, i.Special2StoreTotal, i.Special3StoreTotal, i.PrimaryBin
      FROM Inventory i WHERE i.LocationID = LocationID AND i.PriceBook = PriceBook AND i.ItemNumber = ItemNumber;
  ELSE
    SELECT 'Catalog' AS Source, c.Description, 0.0 AS AFS, 0.0 AS BrpOverrideQty, c.CostPrice AS CostStoreTotal, c.ListPrice AS ListStoreTotal,
           c.TradePrice AS TradeStoreTotal, c.ListPrice AS Special1StoreTotal, c.ListPrice AS Special2StoreTotal, c.ListPrice AS Special3StoreTotal,
           '' AS PrimaryBin
      FROM Catalog c WHERE c.PriceBook = PriceBook AND c.OEMVendorNumber = OEMVendorNumber AND c.ItemNumber = ItemNumber;
  END IF;
END //

CREATE PROCEDURE AddPicklist(IN LocationID INT, IN PicklistType_ID INT, IN Name VARCHAR(100), IN ExternalID VARCHAR(50),
  IN Source VARCHAR(50), IN Memo VARCHAR(255), IN CreatedDate DATETIME, IN LastModifiedDate DATETIME, IN LastModifiedBy VARCHAR(50),
  OUT NewID INT)
BEGIN
  INSERT INTO Picklist (LocationID, PicklistType_ID, Name, ExternalID, Source, Memo, CreatedDate, LastModifiedDate, LastModifiedBy)
  VALUES (LocationID, PicklistType_ID, Name, ExternalID, Source, Memo, CreatedDate, LastModifiedDate, LastModifiedBy);
  SET NewID = LAST_INSERT_ID();
END //

CREATE PROCEDURE AddPicklistDetail(IN Picklist_ID INT, IN LocationID INT, IN Pricebook_ID INT, IN Pricebook VARCHAR(10),
  IN OEMVendor_ID INT, IN OEMVendorNumber VARCHAR(10), IN OEMDivision VARCHAR(10), IN ItemNumber VARCHAR(50),
  IN ItemDescription VARCHAR(255), IN QtyRequest DECIMAL(12,4), IN Source VARCHAR(50), IN SourceMemo VARCHAR(255), OUT NewID INT)
BEGIN
  INSERT INTO PicklistDetail (Picklist_ID, LocationID, Pricebook_ID, Pricebook, OEMVendor_ID, OEMVendorNumber, OEMDivision,
    ItemNumber, ItemDescription, QtyRequest, Source, SourceMemo)
  VALUES (Picklist_ID, LocationID, Pricebook_ID, Pricebook, OEMVendor_ID, OEMVendorNumber, OEMDivision,
    ItemNumber, ItemDescription, QtyRequest, Source, SourceMemo);
  SET NewID = LAST_INSERT_ID();
END //

DELIMITER ;
