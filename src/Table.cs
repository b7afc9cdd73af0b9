/*
 * Holds the POS view of a table tab: who opened and closed it, covers, total, creation and closing
 * times, and linked room IDs.
 */
using System;
using System.Collections.Generic;

namespace StandalonePOS
{
    public class Table
    {
        #region Variables
        public int PosTabID { get; set; }
        public bool Closed { get; set; }
        public int Covers { get; set; }
        public string Name { get; set; }
        public int UserID { get; set; }
        public int TableTypeID { get; set; }
        public decimal Total { get; set; }
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// ClosedDate and ClosedUserID are filled from the source tab's Closed_Date and
        /// Closed_UserID.
        /// </summary>
        public DateTime ClosedDate { get; set; }
        public int ClosedUserID { get; set; }
        public string UserDisplayName { get; set; }
        public string ClosedUserDisplayName { get; set; }
        public List<int> Rooms { get; set; }

        #endregion
    }
}
