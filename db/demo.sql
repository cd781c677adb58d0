-- Demo data for the two jobs: a location, the user the program logs in as, a few inventory and
-- catalog parts, and mapped vendors.
USE winnetstar;

INSERT INTO Location (ID, Name) VALUES (1, 'Main Store');
INSERT INTO Users (Username, Password) VALUES ('SuperUser', '<password>');
INSERT INTO UserRoles (User_ID, Role) SELECT ID, 'Administrator' FROM Users WHERE Username = 'SuperUser';
INSERT INTO PicklistType (ID, PicklistType) VALUES (1, 'Item');

INSERT INTO Inventory (LocationID, PriceBook, OEMVendorNumber, ItemNumber, Description, AFS, BrpOverrideQty,
  CostStoreTotal, ListStoreTotal, TradeStoreTotal, Special1StoreTotal, Special2StoreTotal, Special3StoreTotal, PrimaryBin) VALUES
  (1, 'BNS', '194', '1234-567', 'Ball bearing', 12.5, 2.4, 10.125, 19.995, 17.5, 16.004, 15.555, 14.444, 'A-01'),
  (1, 'KLR', '040', '25 050 34-S', 'Oil filter', 40, 6, 4.2, 8.49, 7.25, 7.1, 6.9, 6.5, 'B-12'),
  (1, 'ECO', '421', 'P021007240', 'Air filter', 3, 1, 6.005, 12.35, 11, 10.5, 10, 9.5, 'C-03');

INSERT INTO Catalog (PriceBook, OEMVendorNumber, ItemNumber, Description, CostPrice, ListPrice, TradePrice) VALUES
  ('BNS', '194', '7654-321', 'Drive belt', 21.335, 39.99, 35.0),
  ('MTD', '038', '954-04060', 'Deck belt', 15.6, 28.95, 26.0);

-- ECH maps to the ECO price book instead of the built-in ECH/420; ZZZ has no built-in entry.
INSERT INTO PartSmartMappedVendor (PartSmartOEM, PartSmartName, PriceBook, OEMVendorNumber) VALUES
  ('ECH', 'Echo', 'ECO', '421'),
  ('ZZZ', 'Mapped only', 'KLR', '040');
