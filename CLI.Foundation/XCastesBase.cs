/*
 * Keeps castes sorted by a fixed kind order, not by insertion, and sorts the whole list again on
 * every Add. Each kind comes as an RT_ and DB_ pair. A trailing version number is stripped from a
 * caste's name before the name is looked up in that order. Count, Get and Find work as in the
 * aspect list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
     public class XCastesBase
    {
        /// <summary>
        /// Declaration order is the sort key: each member's position is its rank, so reordering or
        /// inserting members changes how every caste list sorts.
        /// </summary>
        private enum CasteOrder
        {
            RT_GraphicsCaste,
            DB_GraphicsCaste,
            RT_FuelCaste,
            DB_FuelCaste,
            RT_PlatformCaste,
            DB_PlatformCaste,
            RT_HVCaste,
            DB_HVCaste,
            RT_A4Caste,
            DB_A4Caste
        };

        /// <summary>
        /// A caste sorts by its kind: its name less a version suffix ("RT_GraphicsCaste_2" is an
        /// RT_GraphicsCaste). Names that are not members of CasteOrder make Enum.Parse throw, and the
        /// pair then compares as equal (0). Example: RT_FuelCaste minus DB_GraphicsCaste gives 2 - 1 = 1,
        /// so the fuel caste sorts after.
        /// </summary>
        protected static int CompareCaste(XCasteBase caste1, XCasteBase caste2)
        {
            int invalue = 0;
            try
            {
                // Only a final underscore plus digits is removed, so "RT_FuelCaste_10" becomes
                // "RT_FuelCaste", while "RT_FuelCaste_v2" stays whole and fails the case-sensitive
                // parse.
                int index1 = (int)Enum.Parse(typeof(CasteOrder), Regex.Replace(caste1.Name, @"_\d+$", ""));
                int index2 = (int)Enum.Parse(typeof(CasteOrder), Regex.Replace(caste2.Name, @"_\d+$", ""));
                invalue = index1 - index2;
            }
            catch (ArgumentException) { }
            return (invalue);
        }

        protected readonly List<XCasteBase> Castes_ = new List<XCasteBase>();

        protected int Add(XCasteBase xCaste)
        {
            if (xCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("xCaste");
            }

            Castes_.Add(xCaste);
            // List.Sort is not stable, so castes of the same kind, or with names outside
            // CasteOrder, may change places on each Add.
            Castes_.Sort(CompareCaste);
            // The returned index holds only until the next Add, which may sort this caste to
            // another position.
            return (Castes_.IndexOf(xCaste));
        }

        protected void Del(XCasteBase xCaste)
        {
            if (xCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("xCaste");
            }

            Castes_.Remove(xCaste);
        }

        public int Count
        {
            get { return (Castes_.Count); }
        }
        
        public XCasteBase Get(int i)
        {
            // A negative index passes this test and throws from the list indexer; an index past
            // the end gives null.
            if (Castes_.Count > i) { return (Castes_[i]); }
            return null;
        }

        public XCasteBase Find(string casteName)
        {
            if (casteName == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("casteName");
            }

            string name = casteName;
            for (int i = 0; i < Castes_.Count; i++)
            {
                XCasteBase xCaste = Castes_[i];
                // The name match is exact and case-sensitive, and the first match in sorted order
                // wins.
                if ((xCaste != null) && xCaste.Name.Equals(name))
                {
                    return (xCaste);
                }
            }
            return null;
        }
    }
}
