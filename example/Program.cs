/*
 * Builds a throwaway SQLite database from Schema.sql and fills it with one void reason, one
 * discount reason, two users, one payment device and two tabs. It also fills the static SdlCache
 * with a venue, terminals, product types, a subcategory, products, rates, a levy and a tax. It
 * then calls each StandalonePOS load once and prints what comes back.
 * DatabaseHandler.ConnectionString is set first because every Exec call and every database-backed
 * load opens its own connection from it. The cache is filled before the first Print, and the
 * folder is removed at the end once the SQLite pools are cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DatabaseHandlers;
using Microsoft.Data.Sqlite;
using SdlUtils;
using SdlUtils.Enums;
using SdlUtils.Structs;

namespace StandalonePOS.Example
{
    /// <summary>
    /// Does the calling program's part: a fresh database and a filled cache, then each load once.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // CreateTempSubdirectory makes a new, uniquely named folder under the temp path on
            // each run, so pos.db always starts out absent and the schema script never meets
            // existing tables.
            string lFolder = Directory.CreateTempSubdirectory("StandalonePOS").FullName;
            DatabaseHandler.ConnectionString = "Data Source=" + Path.Combine(lFolder, "pos.db");
            // The whole script goes in as one command text, and the inserts below need the tables
            // it creates.
            Exec(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
            // The VALUES lists name no columns, so the values must follow the table's column order
            // in Schema.sql. Exec binds them by position to @p0, @p1 and so on.
            Exec("INSERT INTO SdlPOSVoidReasons VALUES (@p0, @p1, @p2)", 1, "Wrong item", true);
            Exec("INSERT INTO SdlDiscountReasons VALUES (@p0, @p1, @p2)", 1, "Staff meal", true);
            // Two rows share one statement, so the second row's seven values continue the
            // numbering at @p7 through @p13 rather than restarting at @p0.
            Exec("INSERT INTO SdlUsers VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6), (@p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                1, "Ann", "Lee", "1234", true, true, ShAppTypes.Pos, 2, "Bob", "Ray", "5678", false, true, ShAppTypes.Pos);
            Exec("INSERT INTO SdlPaymentDevices VALUES (@p0, @p1)", 1, "Card reader");
            // Tab 1 is open and has a null closing date, which Exec stores as SQL NULL, closing
            // user 0 and empty rooms. Tab 2 is closed by user 2 and has rooms "101,102". Both
            // belong to user 1 and are stamped now.
            Exec("INSERT INTO SdhPosTabs VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10), (@p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21)",
                1, false, 2, "Table 1", 1, 1, 25.5m, DateTime.Now, null, 0, "",
                2, true, 4, "Table 2", 1, 1, 80m, DateTime.Now, DateTime.Now, 2, "101,102");

            // DefaultRateNameID 2 is one of the RateNameIDs listed in the rate names below.
            SdlCache.ActiveVenue = new SdlVenueInfo() { VenueID = 1, CurrencySymbol = "R", DefaultRateNameID = 2 };
            // Terminal 1 maps product types 1 and 2 to storage areas 1 and 2, which is what
            // Categories.LoadAll(1) prints. Terminal 2 leaves ProductTypes and
            // CategoryStoragePrinterList null.
            SdlCache.Terminals = new List<SdhTerminal>()
            {
                new SdhTerminal() { PosTerminalID = 1, VenueID = 1, TermName = "Bar", TermNo = "1", IsActive = true, ProductTypes = new List<int>() { 1, 2 },
                    CategoryStoragePrinterList = new List<CategoryStoragePrinter>() { new CategoryStoragePrinter() { CategoryID = 1, StorageAreaID = 1 }, new CategoryStoragePrinter() { CategoryID = 2, StorageAreaID = 2 } } },
                new SdhTerminal() { PosTerminalID = 2, VenueID = 1, TermName = "Restaurant", TermNo = "2", IsActive = true }
            };
            SdlCache.ProductTypes = new List<SdhProductType>()
            {
                new SdhProductType() { ProductTypeID = 1, Name = "Food", IsActive = true },
                new SdhProductType() { ProductTypeID = 2, Name = "Drinks", IsActive = true }
            };
            SdlCache.SubCategories = new List<SdlUtils.SubCategory>() { new SdlUtils.SubCategory() { SubCategoryID = 1, ProductTypeID = 2, Name = "Beer", IsActive = true } };
            // Burger sets no SubCategoryID, so its value stays 0.
            SdlCache.Products = new List<SdhProduct>()
            {
                new SdhProduct() { ProductID = 1, ProductTypeID = 2, SubCategoryID = 1, Name = "Lager", IsActive = true },
                new SdhProduct() { ProductID = 2, ProductTypeID = 1, Name = "Burger", IsActive = true }
            };
            SdlCache.RateNames = new List<SdhRateName>()
            {
                new SdhRateName() { RateNameID = 2, Name = "Standard", AppTypes = ShAppTypes.Pos },
                new SdhRateName() { RateNameID = 3, Name = "Happy hour", AppTypes = ShAppTypes.Pos }
            };
            SdlCache.Levies = new List<LevyInfo>() { new LevyInfo() { mLevyID = 1, mName = "Tourism levy", mIsActive = true } };
            SdlCache.Taxes = new List<TaxInfo>() { new TaxInfo() { mTaxID = 1, mName = "VAT", mPercentage = 15, mIsActive = true } };

            // GetPOSActiveVenue returns a single venue, so it is wrapped in a one-element array to
            // fit Print.
            Print("ActiveVenue.GetPOSActiveVenue", new[] { ActiveVenue.GetPOSActiveVenue() }, V => V.VenueID + " " + V.CurrencySymbol);
            Print("Terminal.GetPOSTerminals", Terminal.GetPOSTerminals(), T => T.PosTerminalID + " " + T.TermName);
            Print("Categories.LoadAll(1)", Categories.LoadAll(1), C => C.ProductTypeID + " " + C.Name + ", storage area " + C.StorageAreaID);
            Print("SubCategories.LoadAll", SubCategories.LoadAll(), S => S.SubCategoryID + " " + S.Name);
            Print("Products.LoadAll", Products.LoadAll(), P => P.ProductID + " " + P.Name);
            Print("Rates.LoadAll", Rates.LoadAll(), R => R.RateNameID + " " + R.Name);
            Print("Levies.LoadAll", Levies.LoadAll(), L => L.LevyID + " " + L.Name);
            Print("TaxInfos.LoadAll", TaxInfos.LoadAll(), T => T.TaxID + " " + T.Name + " " + T.Percentage + "%");
            Print("Devices.LoadAll", Devices.LoadAll(), D => D.PaymentDeviceID + " " + D.Name);
            Print("Users.LoadAll", Users.LoadAll(), U => U.UserID + " " + U.Firstname + " " + U.Lastname);
            // The closing user's name is added only for closed tabs. With true and user 1, both
            // seeded tabs can appear, because both belong to user 1.
            Print("Tables.LoadAll(true, 1)", Tables.LoadAll(true, 1), T => T.PosTabID + " " + T.Name + " by " + T.UserDisplayName + (T.Closed ? ", closed by " + T.ClosedUserDisplayName : ""));
            // true reads the void reason row seeded above ("Wrong item"), and false reads the
            // discount reason row ("Staff meal").
            Print("Reasons.LoadAll(true)", Reasons.LoadAll(true), R => R.ReasonID + " " + R.ReasonName);
            Print("Reasons.LoadAll(false)", Reasons.LoadAll(false), R => R.ReasonID + " " + R.ReasonName);

            // Microsoft.Data.Sqlite pools connections, and a pooled connection can keep pos.db
            // open. Clearing the pools first lets the recursive delete remove the file and its
            // folder.
            SqliteConnection.ClearAllPools();
            Directory.Delete(lFolder, true);
        }

        /// <summary>
        /// Opens a new connection for each call and disposes it afterwards, so no connection
        /// outlives one statement.
        /// </summary>
        private static void Exec(string pSql, params object[] pValues)
        {
            using (SqliteConnection lConnection = new SqliteConnection(DatabaseHandler.ConnectionString))
            {
                lConnection.Open();
                SqliteCommand lCommand = lConnection.CreateCommand();
                lCommand.CommandText = pSql;
                // The i-th value becomes @pi, so three values bind @p0, @p1 and @p2, and the SQL
                // must use exactly those names. A null value is sent as DBNull.Value so the column
                // is stored as SQL NULL.
                for (int i = 0; i < pValues.Length; i++)
                {
                    lCommand.Parameters.AddWithValue("@p" + i, pValues[i] ?? DBNull.Value);
                }
                // The count of affected rows is discarded. A failing statement throws and ends
                // Main before the cleanup at its end.
                lCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the load's name, then one line per item, indented two spaces and formatted by
        /// pLine. An empty result prints only the name.
        /// </summary>
        private static void Print<T>(string pLoad, IEnumerable<T> pItems, Func<T, string> pLine)
        {
            Console.WriteLine(pLoad);
            foreach (T lItem in pItems)
            {
                Console.WriteLine("  " + pLine(lItem));
            }
        }
    }
}
