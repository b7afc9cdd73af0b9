/*
 * Lists the cached POS terminals that can be chosen, dropping inactive ones and those with
 * reserved names. Each terminal that remains is mapped to a Terminal holding its ID, venue and
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SdlUtils;

namespace StandalonePOS
{
    public class Terminal
    {
        public int PosTerminalID { get; set; }
        public int VenueID { get; set; }
        public string TermName { get; set; }

        public static List<Terminal> GetPOSTerminals()
        {
            try
            {
                List<Terminal> lList = new List<Terminal>();
                if (SdlCache.Terminals.Count > 0)
                {
                    // Remove HO Terminal
                    List<SdhTerminal> lTerms = SdlCache.Terminals.OrderBy(a => a.TermName).ToList();
                    List<SdhTerminal> lNewTerms = new List<SdhTerminal>();
                    foreach (SdhTerminal lTerm in lTerms)
                    {
                        // The name is upper-cased before the checks, so "posadmin" or "Terminal 1"
                        // are excluded too; the Contains check uses SdhTerminal's equality and
                        // keeps a terminal from being added twice.
                        if (lTerm.IsActive && lTerm.TermName.ToUpper() != "TERMINAL 1" && lTerm.TermName.ToUpper() != "TERMINAL 2"
                            && lTerm.TermName.ToUpper() != "POSADMIN" && !lNewTerms.Contains(lTerm))
                        {
                            lNewTerms.Add(lTerm);
                        }
                    }
                    lList = lNewTerms.Select(T => mapToClass(T)).ToList();
                }

                // The result keeps the name order from the sort above, and an empty cache gives an
                // empty list.
                return lList;
            }
            catch (Exception pEx)
            {
                throw new Exception("Could not Load POS Terminals", pEx);
            }
        }

        public bool Sync()
        {
            return false;
        }

        private static Terminal mapToClass(SdhTerminal pTerminal)
        {
            return new Terminal()
            {
                PosTerminalID = pTerminal.PosTerminalID,
                VenueID = pTerminal.VenueID,
                TermName = pTerminal.TermName
            };
        }
    }
}
