/*
 * Loads POS users: active users from SdlUsers whose login password is not "CRS" and whose AuthApps
 * flags include the POS app, each mapped to a User.
 */
using DatabaseHandlers;
using SdlUtils;
using SdlUtils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandalonePOS
{
    public class Users : ISync
    {
        public static List<User> LoadAll()
        {
            List<User> lList = new List<User>();
            try
            {
                List<SdlUser> lUsers = SdlUsers.LoadAll("WHERE IsActive=" + DatabaseHandler.SQLBoolean(true));
                // A null or empty result returns the empty list at once.
                if (lUsers == null || lUsers.Count <= 0)
                {
                    return lList;
                }

                // IsActive is checked again after the query's WHERE clause; the password
                // comparison is case-sensitive, so "crs" passes, and the bitwise test requires the
                // Pos flag to be set alongside any others.
                lUsers = lUsers.Where(U => U.IsActive && (string.Compare(U.LoginPassword, "CRS", false) != 0) && (U.AuthApps & ShAppTypes.Pos) == ShAppTypes.Pos).ToList();
                lList = lUsers.Select(U => mapToClass(U)).ToList();
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not Load User Info", pEx);
            }
            return lList;
        }

        public bool Sync()
        {
            return false;
        }

        private static User mapToClass(SdlUser pUser)
        {
            return new User()
            {
                UserID = pUser.UserID,
                Firstname = pUser.Firstname,
                Lastname = pUser.Lastname,
                Password = pUser.LoginPassword,
                IsSuperUser = pUser.IsSuperUser
            };
        }
    }
}
