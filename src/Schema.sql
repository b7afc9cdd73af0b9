CREATE TABLE SdlPOSVoidReasons (POSVoidReasonID INTEGER PRIMARY KEY, POSVoidReason TEXT, IsActive INTEGER);
CREATE TABLE SdlDiscountReasons (DiscountReasonID INTEGER PRIMARY KEY, DiscountReason TEXT, IsActive INTEGER);
CREATE TABLE SdlUsers (UserID INTEGER PRIMARY KEY, Firstname TEXT, Lastname TEXT, LoginPassword TEXT, IsSuperUser INTEGER, IsActive INTEGER, AuthApps INTEGER);
CREATE TABLE SdlPaymentDevices (PaymentDeviceID INTEGER PRIMARY KEY, Name TEXT);
CREATE TABLE SdhPosTabs (PosTabID INTEGER PRIMARY KEY, Closed INTEGER, Covers INTEGER, Name TEXT, UserID INTEGER, TableTypeID INTEGER, Total NUMERIC,
    DateCreated TEXT, Closed_Date TEXT, Closed_UserID INTEGER, Rooms TEXT);
