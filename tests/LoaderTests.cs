/*
 * xUnit tests of the StandalonePOS loads, which check what each one keeps, leaves out and orders.
 * Each test gets a fresh class instance: the constructor resets every SdlCache member and points
 * DatabaseHandler.ConnectionString at a new GUID-named file. Dispose clears the SQLite pools and
 * deletes that file. Cache-only tests just assign cache lists. Database tests call CreateSchema
 * first and then insert rows through Exec, except the failure test, which leaves the schema out on
 * purpose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DatabaseHandlers;
using Microsoft.Data.Sqlite;
using SdlUtils;
using SdlUtils.Enums;
using SdlUtils.Structs;
using Xunit;

namespace StandalonePOS.Tests
{
    public class LoaderTests : IDisposable
    {
        /// <summary>
        /// A GUID name gives every test its own file. SQLite creates the file only when a
        /// connection first opens it, so tests that never touch the database leave no file behind.
        /// </summary>
        private readonly string mDatabaseFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public LoaderTests()
        {
            // SdlCache is static, so without this reset one test's cached lists or venue would
            // carry into the next.
            SdlCache.ActiveVenue = null;
            SdlCache.DefaultScaleProductID = 0;
            SdlCache.ProductTypes = new List<SdhProductType>();
            SdlCache.Terminals = new List<SdhTerminal>();
            SdlCache.Levies = new List<LevyInfo>();
            SdlCache.Products = new List<SdhProduct>();
            SdlCache.RateNames = new List<SdhRateName>();
            SdlCache.SubCategories = new List<SdlUtils.SubCategory>();
            SdlCache.Taxes = new List<TaxInfo>();
            DatabaseHandler.ConnectionString = "Data Source=" + mDatabaseFile;
        }

        public void Dispose()
        {
            // Releases pooled connections that could keep the file open. File.Delete does nothing
            // when the file was never created, which is the case in the cache-only tests.
            SqliteConnection.ClearAllPools();
            File.Delete(mDatabaseFile);
        }

        /// <summary>
        /// Unlike the example program's Exec, null values are not mapped to DBNull.Value, and no
        /// caller here passes one.
        /// </summary>
        private static void Exec(string pSql, params object[] pValues)
        {
            using (SqliteConnection lConnection = new SqliteConnection(DatabaseHandler.ConnectionString))
            {
                lConnection.Open();
                SqliteCommand lCommand = lConnection.CreateCommand();
                lCommand.CommandText = pSql;
                for (int i = 0; i < pValues.Length; i++)
                {
                    lCommand.Parameters.AddWithValue("@p" + i, pValues[i]);
                }
                lCommand.ExecuteNonQuery();
            }
        }

        private static void CreateSchema()
        {
            // Reads Schema.sql from the test output folder, so the script must be copied there.
            Exec(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
        }

        [Fact]
        public void ActiveVenue_MapsTheCachedVenue_OrGivesDefaultsWithoutOne()
        {
            // No venue is cached yet, so this checks that the load gives default values (ID 0,
            // null symbol) rather than throwing.
            ActiveVenue lNone = ActiveVenue.GetPOSActiveVenue();
            Assert.Equal((0, null), (lNone.VenueID, lNone.CurrencySymbol));

            SdlCache.ActiveVenue = new SdlVenueInfo() { VenueID = 7, PromptReason = true, CurrencySymbol = "R" };
            // The scale product ID comes from the cache separately from the venue object, yet the
            // test expects it on the loaded ActiveVenue.
            SdlCache.DefaultScaleProductID = 42;
            ActiveVenue lVenue = ActiveVenue.GetPOSActiveVenue();
            Assert.Equal((7, true, "R", 42), (lVenue.VenueID, lVenue.PromptReason, lVenue.CurrencySymbol, lVenue.DefaultScaleProductID));
        }

        [Fact]
        public void Categories_GivesOneEntryPerActiveTypeAndArea_ByName_AndNoneForAnUnknownTerminal()
        {
            SdlCache.ProductTypes = new List<SdhProductType>()
            {
                new SdhProductType() { ProductTypeID = 1, Name = "Food", IsActive = true },
                new SdhProductType() { ProductTypeID = 2, Name = "Drinks", IsActive = true },
                new SdhProductType() { ProductTypeID = 3, Name = "Archive", IsActive = false }
            };
            // These are (product type, storage area) pairs. The expected "2:10", "2:20", "1:10",
            // "1:0" keeps the duplicate (1,10) once, shows area -1 as 0 and drops type 3 because
            // it is inactive. Drinks also comes before Food, which is name order.
            List<CategoryStoragePrinter> lMappings = new[] { (1, 10), (1, 10), (1, -1), (2, 10), (2, 20), (3, 10) }
                .Select(M => new CategoryStoragePrinter() { CategoryID = M.Item1, StorageAreaID = M.Item2 }).ToList();
            // ProductTypes is empty, yet entries are still expected, because they come from the
            // mapping list. Terminal 6 is not cached, so its load is expected to be empty.
            SdlCache.Terminals.Add(new SdhTerminal() { PosTerminalID = 5, TermNo = "5", ProductTypes = new List<int>(), CategoryStoragePrinterList = lMappings });

            Assert.Equal(new[] { "2:10", "2:20", "1:10", "1:0" }, Categories.LoadAll(5).Select(C => C.ProductTypeID + ":" + C.StorageAreaID));
            Assert.Empty(Categories.LoadAll(6));
        }

        [Fact]
        public void Devices_LoadsThePaymentDevices()
        {
            CreateSchema();
            Exec("INSERT INTO SdlPaymentDevices VALUES (@p0, @p1)", 3, "Card reader");

            // Assert.Single fails unless exactly one device comes back, and it returns that
            // device.
            Device lDevice = Assert.Single(Devices.LoadAll());
            Assert.Equal((3, "Card reader"), (lDevice.PaymentDeviceID, lDevice.Name));
        }

        [Fact]
        public void Levies_LeavesOutInactiveAndAccommodationOnly_WithNoTerminalsCached()
        {
            // Only levy 1 should survive: levy 2 is accommodation-only and levy 3 is inactive. The
            // terminal list is the empty one the constructor set.
            SdlCache.Levies = new List<LevyInfo>()
            {
                new LevyInfo() { mLevyID = 1, mName = "Tourism", mIsActive = true },
                new LevyInfo() { mLevyID = 2, mName = "Bed night", mIsActive = true, mAccomOnly = true },
                new LevyInfo() { mLevyID = 3, mName = "Old", mIsActive = false }
            };

            Levy lLevy = Assert.Single(Levies.LoadAll());
            Assert.Equal((1, "Tourism"), (lLevy.LevyID, lLevy.Name));
        }

        [Fact]
        public void Products_GivesActiveProductsByName()
        {
            // The expected order 2, 1 puts Coffee before Tea, and Beer is dropped as inactive.
            // lList[1] is therefore Tea, which carries SubCategoryID3 4 and SalesQuantity 2.5.
            SdlCache.Products = new List<SdhProduct>()
            {
                new SdhProduct() { ProductID = 1, Name = "Tea", IsActive = true, SubCategoryID3 = 4, SalesQuantity = 2.5m },
                new SdhProduct() { ProductID = 2, Name = "Coffee", IsActive = true },
                new SdhProduct() { ProductID = 3, Name = "Beer", IsActive = false }
            };

            List<Product> lList = Products.LoadAll();
            Assert.Equal(new[] { 2, 1 }, lList.Select(P => P.ProductID));
            Assert.Equal((4, 2.5m), (lList[1].SubCategoryID3, lList[1].SalesQuantity));
        }

        [Fact]
        public void Rates_GivesPosRatesButRateOne_OrTheVenueDefaultWhenNoneIsLeft()
        {
            // Rate 3 has no AppTypes flags, so it is not a Pos rate. Rate 1 is Pos but is expected
            // to be left out, so the first load gives only rate 2.
            SdlCache.ActiveVenue = new SdlVenueInfo() { DefaultRateNameID = 1 };
            SdlCache.RateNames = new List<SdhRateName>()
            {
                new SdhRateName() { RateNameID = 1, Name = "Standard", AppTypes = ShAppTypes.Pos },
                new SdhRateName() { RateNameID = 2, Name = "Happy hour", AppTypes = ShAppTypes.Pos, IsPackage = true },
                new SdhRateName() { RateNameID = 3, Name = "Rack" }
            };
            Assert.Equal(new[] { 2 }, Rates.LoadAll().Select(R => R.RateNameID));

            // Removes Happy hour from the list the cache still holds, which leaves only rate 1.
            // The load is then expected to fall back to the venue default, DefaultRateNameID 1,
            // named Standard.
            SdlCache.RateNames.RemoveAt(1);
            Assert.Equal(new[] { "Standard" }, Rates.LoadAll().Select(R => R.Name));
        }

        [Fact]
        public void Reasons_ReadsActiveVoidOrDiscountReasons()
        {
            CreateSchema();
            // Void reason 2 is inserted as inactive and must not appear in the result.
            Exec("INSERT INTO SdlPOSVoidReasons VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)", 1, "Spilt", true, 2, "Old", false);
            Exec("INSERT INTO SdlDiscountReasons VALUES (@p0, @p1, @p2)", 7, "Staff", true);

            Reason lVoid = Assert.Single(Reasons.LoadAll(true));
            Assert.Equal((1, "Spilt"), (lVoid.ReasonID, lVoid.ReasonName));
            Assert.Equal("Staff", Assert.Single(Reasons.LoadAll(false)).ReasonName);
        }

        [Fact]
        public void Reasons_WrapsAFailureInItsOwnMessage()
        {
            // No CreateSchema call here, so the query meets a missing table. The SqliteException
            // is expected as the inner exception of a plain Exception with the load's own message.
            Exception lEx = Assert.Throws<Exception>(() => Reasons.LoadAll(true));
            Assert.Equal("Could not load the reasons", lEx.Message);
            Assert.IsType<SqliteException>(lEx.InnerException);
        }

        [Fact]
        public void SubCategories_GivesActiveSubCategoriesByName()
        {
            // The expected order 2, 1 puts Beer before Wine, and Cider is dropped as inactive.
            // lList[1] is Wine, with display index 2.
            SdlCache.SubCategories = new List<SdlUtils.SubCategory>()
            {
                new SdlUtils.SubCategory() { SubCategoryID = 1, Name = "Wine", IsActive = true, OnlineOrderingDisplayIndex = 2 },
                new SdlUtils.SubCategory() { SubCategoryID = 2, Name = "Beer", IsActive = true },
                new SdlUtils.SubCategory() { SubCategoryID = 3, Name = "Cider", IsActive = false }
            };

            List<SubCategory> lList = SubCategories.LoadAll();
            Assert.Equal(new[] { 2, 1 }, lList.Select(S => S.SubCategoryID));
            Assert.Equal(2, lList[1].OnlineOrderingDisplayIndex);
        }

        [Fact]
        public void Tables_GivesTheUsersTabsOfToday_ClosedOnlyWhenAsked()
        {
            CreateSchema();
            // The columns are named, so the others in SdlUsers are left to whatever Schema.sql
            // gives them.
            Exec("INSERT INTO SdlUsers (UserID, Firstname, Lastname) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)", 1, "Ann", "Lee", 2, "Bob", "Ray");
            string lTab = "INSERT INTO SdhPosTabs (PosTabID, Closed, Covers, Name, UserID, TableTypeID, Total, DateCreated, Closed_UserID, Rooms)"
                + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)";
            // Tab 1 is stamped at midnight today, the first instant that still counts as today.
            Exec(lTab, 1, false, 2, "Table 1", 1, 1, 12.5m, DateTime.Now.Date, 0, "101,102");
            Exec(lTab, 2, true, 4, "Table 2", 1, 1, 30m, DateTime.Now, 2, "");
            // Tab 3 is stamped one tick before midnight, so it falls on yesterday and is expected
            // to be left out. Tab 4 belongs to user 2 and is left out for that reason.
            Exec(lTab, 3, false, 2, "Table 3", 1, 1, 0m, DateTime.Now.Date.AddTicks(-1), 0, "");
            Exec(lTab, 4, false, 2, "Table 4", 2, 1, 0m, DateTime.Now, 0, "");

            // Tab 2 is closed and pShowClosed is false, so only tab 1 remains. Its rooms text
            // "101,102" is expected back as the integers 101 and 102.
            Table lOpen = Assert.Single(Tables.LoadAll(false, 1));
            Assert.Equal((1, "Ann Lee", 12.5m), (lOpen.PosTabID, lOpen.UserDisplayName, lOpen.Total));
            Assert.Equal(new[] { 101, 102 }, lOpen.Rooms);

            // With closed tabs included, tab 2 joins, and its closing user 2 gives the name "Bob
            // Ray".
            List<Table> lAll = Tables.LoadAll(true, 1);
            Assert.Equal(new[] { 1, 2 }, lAll.Select(T => T.PosTabID));
            Assert.Equal((true, "Bob Ray"), (lAll[1].Closed, lAll[1].ClosedUserDisplayName));
        }

        [Fact]
        public void TaxInfos_GivesEveryTaxIncludingInactive()
        {
            // The inactive tax is expected too. The mPercentage of 15 comes back as 15.0 because
            // the field is a double.
            SdlCache.Taxes = new List<TaxInfo>()
            {
                new TaxInfo() { mTaxID = 1, mName = "VAT", mPercentage = 15, mIsActive = true, mRuleDays = 30 },
                new TaxInfo() { mTaxID = 2, mName = "Old", mIsActive = false }
            };

            List<Tax> lList = TaxInfos.LoadAll();
            Assert.Equal(new[] { 1, 2 }, lList.Select(T => T.TaxID));
            Assert.Equal((15.0, true, 30), (lList[0].Percentage, lList[0].IsActive, lList[0].RuleDays));
        }

        [Fact]
        public void Terminals_GivesActiveTerminalsByName_LeavingOutHeadOfficeOnes()
        {
            // Deck is inactive, and "terminal 1", "Terminal 2" and "PosAdmin" are expected to be
            // dropped. The two that remain, "Admin" and "Bar", come back in name order.
            string[] lNames = { "Bar", "terminal 1", "Terminal 2", "PosAdmin", "Admin", "Deck" };
            SdlCache.Terminals = lNames.Select((N, i) => new SdhTerminal() { PosTerminalID = i, TermName = N, IsActive = N != "Deck" }).ToList();
            Assert.Equal(new[] { "Admin", "Bar" }, Terminal.GetPOSTerminals().Select(T => T.TermName));

            // This terminal has a null TermName, and the whole load is then expected to fail with
            // this message.
            SdlCache.Terminals.Add(new SdhTerminal() { IsActive = true });
            Assert.Equal("Could not Load POS Terminals", Assert.Throws<Exception>(() => Terminal.GetPOSTerminals()).Message);
        }

        [Fact]
        public void Users_GivesActivePosUsers_LeavingOutPasswordCRS()
        {
            CreateSchema();
            // User 2 is inactive, user 3 has password "CRS" and user 4 has AuthApps 2, without the
            // Pos bit. Each of these is expected to be left out. User 5 stays, because AuthApps 3
            // includes Pos and its lower-case "crs" password is kept.
            string lUser = "INSERT INTO SdlUsers VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)";
            Exec(lUser, 1, "Ann", "Lee", "1234", false, true, 1);
            Exec(lUser, 2, "Bob", "Ray", "1234", false, false, 1);
            Exec(lUser, 3, "Sup", "Port", "CRS", true, true, 1);
            Exec(lUser, 4, "Acc", "Only", "1234", false, true, 2);
            Exec(lUser, 5, "Eve", "Kim", "crs", true, true, 3);

            List<User> lList = Users.LoadAll();
            Assert.Equal(new[] { 1, 5 }, lList.Select(U => U.UserID));
            // Password is expected to carry the LoginPassword column unchanged, so the lower-case
            // "crs" comes back as it was stored.
            Assert.Equal(("Eve", "crs", true), (lList[1].Firstname, lList[1].Password, lList[1].IsSuperUser));
        }
    }
}
