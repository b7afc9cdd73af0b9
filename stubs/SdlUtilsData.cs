// Stand-in for the maker's SdlUtils library: the users, payment devices and tabs that StandalonePOS
// reads from the database.
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseHandlers;
using SdlUtils.Enums;

namespace SdlUtils
{
    public class SdlUser
    {
        public int UserID { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string LoginPassword { get; set; }
        public bool IsSuperUser { get; set; }
        public bool IsActive { get; set; }
        public ShAppTypes AuthApps { get; set; }
    }

    public static class SdlUsers
    {
        /// <summary>
        /// The rows of SdlUsers, with pWhere appended to the SELECT as given.
        /// </summary>
        public static List<SdlUser> LoadAll(string pWhere)
        {
            using (SqliteDatabase lDB = new SqliteDatabase(DatabaseHandler.ConnectionString))
            {
                lDB.CreateCommand("SELECT UserID, Firstname, Lastname, LoginPassword, IsSuperUser, IsActive, AuthApps FROM SdlUsers " + pWhere);
                return lDB.ReadAll(R => new SdlUser()
                {
                    UserID = lDB.SQLGetId(R, 0),
                    Firstname = lDB.SQLGetString(R, 1),
                    Lastname = lDB.SQLGetString(R, 2),
                    LoginPassword = lDB.SQLGetString(R, 3),
                    IsSuperUser = R.GetBoolean(4),
                    IsActive = R.GetBoolean(5),
                    AuthApps = (ShAppTypes)R.GetInt32(6)
                });
            }
        }
    }

    public class SdlPaymentDevices
    {
        public int PaymentDeviceID { get; set; }
        public string Name { get; set; }

        public static List<SdlPaymentDevices> LoadAll()
        {
            using (SqliteDatabase lDB = new SqliteDatabase(DatabaseHandler.ConnectionString))
            {
                lDB.CreateCommand("SELECT PaymentDeviceID, Name FROM SdlPaymentDevices");
                return lDB.ReadAll(R => new SdlPaymentDevices() { PaymentDeviceID = lDB.SQLGetId(R, 0), Name = lDB.SQLGetString(R, 1) });
            }
        }
    }

    public class SdhPosTab
    {
        public int PosTabID { get; set; }
        public bool Closed { get; set; }
        public int Covers { get; set; }
        public string Name { get; set; }
        public int UserID { get; set; }
        public int TableTypeID { get; set; }
        public decimal Total { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime Closed_Date { get; set; }
        public int Closed_UserID { get; set; }
        public string UserDisplayName { get; set; }
        public string ClosedUserDisplayName { get; set; }
        public List<int> Rooms { get; set; }

        /// <summary>
        /// The tabs of pUserID created from pFrom up to pTo, closed ones only when pShowClosed;
        /// pFlag is not read.
        /// </summary>
        public static List<SdhPosTab> LoadPosTabs(bool pShowClosed, bool pFlag, DateTime pFrom, DateTime pTo, int pUserID)
        {
            using (SqliteDatabase lDB = new SqliteDatabase(DatabaseHandler.ConnectionString))
            {
                lDB.CreateCommand("SELECT T.PosTabID, T.Closed, T.Covers, T.Name, T.UserID, T.TableTypeID, T.Total, T.DateCreated, T.Closed_Date, T.Closed_UserID,"
                    + " U.Firstname || ' ' || U.Lastname, C.Firstname || ' ' || C.Lastname, T.Rooms"
                    + " FROM SdhPosTabs T LEFT JOIN SdlUsers U ON U.UserID = T.UserID LEFT JOIN SdlUsers C ON C.UserID = T.Closed_UserID"
                    + " WHERE T.UserID = @UserID AND T.DateCreated >= @From AND T.DateCreated < @To AND (@ShowClosed OR NOT T.Closed)");
                lDB.Command.Parameters.AddWithValue("@UserID", pUserID);
                lDB.Command.Parameters.AddWithValue("@From", pFrom);
                lDB.Command.Parameters.AddWithValue("@To", pTo);
                lDB.Command.Parameters.AddWithValue("@ShowClosed", pShowClosed);
                return lDB.ReadAll(R => new SdhPosTab()
                {
                    PosTabID = lDB.SQLGetId(R, 0),
                    Closed = R.GetBoolean(1),
                    Covers = R.GetInt32(2),
                    Name = lDB.SQLGetString(R, 3),
                    UserID = lDB.SQLGetId(R, 4),
                    TableTypeID = lDB.SQLGetId(R, 5),
                    Total = R.GetDecimal(6),
                    DateCreated = R.GetDateTime(7),
                    Closed_Date = R.IsDBNull(8) ? DateTime.MinValue : R.GetDateTime(8),
                    Closed_UserID = lDB.SQLGetId(R, 9),
                    UserDisplayName = lDB.SQLGetString(R, 10),
                    ClosedUserDisplayName = lDB.SQLGetString(R, 11),
                    Rooms = (lDB.SQLGetString(R, 12) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(lRoom => int.Parse(lRoom)).ToList()
                });
            }
        }
    }
}
