/*
 * Reads the active void reasons or discount reasons straight from the database into Reason
 * objects, choosing the table and columns by the pVoidReason flag.
 */
using System;
using System.Collections.Generic;
using DatabaseHandlers;

namespace StandalonePOS
{
    public class Reasons : ISync
    {
        public static List<Reason> LoadAll(bool pVoidReason)
        {
            List<Reason> lList = new List<Reason>();

            try
            {
                // With pVoidReason true the query reads POSVoidReasonID and POSVoidReason from
                // SdlPOSVoidReasons, otherwise DiscountReasonID and DiscountReason from
                // SdlDiscountReasons; the ID column always comes first, so the reads below can use
                // ordinals 0 and 1.
                string lSql = "SELECT " + (pVoidReason ? "POSVoidReasonID, POSVoidReason" : "DiscountReasonID, DiscountReason") + " FROM " + (pVoidReason ? "SdlPOSVoidReasons" : "SdlDiscountReasons");
                lSql += " WHERE IsActive=" + DatabaseHandlers.DatabaseHandler.SQLBoolean(true);
                using (DatabaseInterface.IDatabase lDB = DatabaseHandlers.DatabaseHandler.GetDatabaseHandler())
                {
                    lDB.CreateCommand(lSql);
                    // The using blocks dispose the reader and the database handle even when a read
                    // throws; with no ORDER BY, rows arrive in whatever order the database returns
                    // them.
                    using (System.Data.Common.DbDataReader lReader = lDB.ExecuteReader())
                    {
                        if (lReader.HasRows)
                        {
                            while (lReader.Read())
                            {
                                Reason lItem = new Reason();
                                lItem.ReasonID = lDB.SQLGetId(lReader, 0);
                                lItem.ReasonName = lDB.SQLGetString(lReader, 1);
                                lList.Add(lItem);
                            }
                        }
                    }
                }
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not load the reasons", pEx);
            }
            return lList;
        }

        public bool Sync()
        {
            return false;
        }
    }
}
