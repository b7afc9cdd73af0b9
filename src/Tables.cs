/*
 * Loads POS tabs for a window running from midnight today to midnight tomorrow and maps each one
 * to a Table. LoadAll passes that window, the closed flag and the user ID to SdhPosTab.LoadPosTabs
 * and converts every returned tab one to one.
 */
using SdlUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandalonePOS
{
    public class Tables : ISync
    {
        public static List<Table> LoadAll(bool pShowClosed, int pActiveUserID)
        {
            List<Table> lList = new List<Table>();
            try
            {
                // The window is based on DateTime.Now.Date: called at 14:00 on any day, it runs
                // from 00:00 that day to 00:00 the next day, in local time.
                List<SdhPosTab> lTabs = SdhPosTab.LoadPosTabs(pShowClosed, false, DateTime.Now.Date, DateTime.Now.Date.AddDays(1), pActiveUserID);
                // A null or empty result leaves the list empty; failures are rethrown wrapped with
                // the original as inner exception.
                if (lTabs != null && lTabs.Count > 0)
                {
                    lList = lTabs.Select(T => mapToClass(T)).ToList();
                }
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not Load Table Info", pEx);
            }
            return lList;
        }

        public bool Sync()
        {
            return false;
        }

        private static Table mapToClass(SdhPosTab pTable)
        {
            return new Table()
            {
                PosTabID = pTable.PosTabID,
                Closed = pTable.Closed,
                Covers = pTable.Covers,
                Name = pTable.Name,
                UserID = pTable.UserID,
                TableTypeID = pTable.TableTypeID,
                Total = pTable.Total,
                DateCreated = pTable.DateCreated,
                ClosedDate = pTable.Closed_Date,
                ClosedUserID = pTable.Closed_UserID,
                UserDisplayName = pTable.UserDisplayName,
                ClosedUserDisplayName = pTable.ClosedUserDisplayName,
                Rooms = pTable.Rooms
            };
        }
    }
}
