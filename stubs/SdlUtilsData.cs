// Stand-in for the maker's SdlUtils library: the users, payment devices and tabs that StandalonePOS
// reads from the database.
using System;
using System.Collections.Generic;
using System.Data.Common;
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
            List<SdlUser> lList = new List<SdlUser>();
            using (SqliteDatabase lDB = new SqliteDatabase(DatabaseHandler.ConnectionString))
            {
                lDB.CreateCommand("SELECT UserID, Firstname, Lastname, LoginPassword, IsSuperUser, IsActive, AuthApps FROM SdlUsers " + pWhere);
                using (DbDataReader lReader = lDB.ExecuteReader())
                {
                    while (lReader.Read())
                    {
                        lList.Add(new SdlUser()
                        {
                            UserID = lDB.SQLGetId(lReader, 0),
                            Firstname = lDB.SQLGetString(lReader, 1),
                            Lastname = lDB.SQLGetString(lReader, 2),
                            LoginPassword = lDB.SQLGetString(lReader, 3),
                            IsSuperUser = lReader.GetBoolean(4),
                            IsActive = lReader.GetBoolean(5),
                            AuthApps = (ShAppTypes)lReader.GetInt32(6)
                        });
                    }
                }
            }
            return lList;
        }
    }

    public class SdlPaymentDevices
    {
        public int PaymentDeviceID { get; set; }
        public string Name { get; set; }

        public static List<SdlPaymentDevices> LoadAll()
        {
            List<SdlPaymentDevices> lList = new List<SdlPaymentDevices>();
            using (SqliteDatabase lDB = new SqliteDatabase(DatabaseHandler.ConnectionString))
            {
                lDB.CreateCommand("SELECT PaymentDeviceID, Name FROM SdlPaymentDevices");
                using (DbDataReader lReader = lDB.ExecuteReader())
                {
                    while (lReader.Read())
                    {
                        lList.Add(new SdlPaymentDevices() { PaymentDeviceID = lDB.SQLGetId(lReader, 0), Name = lDB.SQLGetString(lReader, 1) });
                    }
                }
            }
            return lList;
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
            List<SdhPosTab> lList = new List<SdhPosTab>();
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
                using (DbDataReader lReader = lDB.ExecuteReader())
                {
                    while (lReader.Read())
                    {
                        lList.Add(new SdhPosTab()
                        {
                            PosTabID = lDB.SQLGetId(lReader, 0),
                            Closed = lReader.GetBoolean(1),
                            Covers = lReader.GetInt32(2),
                            Name = lDB.SQLGetString(lReader, 3),
                            UserID = lDB.SQLGetId(lReader, 4),
                            TableTypeID = lDB.SQLGetId(lReader, 5),
                            Total = lReader.GetDecimal(6),
                            DateCreated = lReader.GetDateTime(7),
                            Closed_Date = lReader.IsDBNull(8) ? DateTime.MinValue : lReader.GetDateTime(8),
                            Closed_UserID = lDB.SQLGetId(lReader, 9),
                            UserDisplayName = lDB.SQLGetString(lReader, 10),
                            ClosedUserDisplayName = lDB.SQLGetString(lReader, 11),
                            Rooms = (lDB.SQLGetString(lReader, 12) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(R => int.Parse(R)).ToList()
                        });
                    }
                }
            }
            return lList;
        }
    }
}
