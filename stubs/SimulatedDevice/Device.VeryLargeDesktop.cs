// Stand-in state for the card's very large desktop: one desktop spread over the displays of several adapters of
// the card, laid out as a grid of rows by columns ("2x1": two rows, one column), with the adapter that holds it
// (its master) in the first cell. What the program sets through ADL (stubs/ADL/ADL.VeryLargeDesktop.cs) is kept in
// Device.Settings under "VeryLargeDesktop\" and read back.
namespace SimulatedDevice
{
    using System.Collections.Generic;

    public static partial class Device
    {
        /// <summary>The adapter whose desktop is the very large one, or -1 while none is.</summary>
        public static int VeryLargeDesktopMaster
        {
            get { return Get(Settings, "VeryLargeDesktop\\Master", -1); }
        }

        /// <summary>The grid last set ("rows x columns"), empty before one was.</summary>
        public static string VeryLargeDesktopArrangement
        {
            get { return Get(Settings, "VeryLargeDesktop\\Arrangement", string.Empty); }
        }

        /// <summary>The adapters last set, cell by cell, row by row; empty before any were.</summary>
        public static List<int> VeryLargeDesktopParticipants
        {
            get { return new List<int>(Get(Settings, "VeryLargeDesktop\\Participants", new List<int>())); }
        }

        /// <summary>
        /// Spreads the master's desktop over the participants in the grid, or (enable false) gives each adapter its
        /// own desktop again. The grid must have one cell per participant, the master first; every participant one
        /// of the card's adapters (0 .. adapters - 1), none twice, at least two; another adapter's very large desktop
        /// must be off first. A refused request changes nothing.
        /// </summary>
        public static bool SetVeryLargeDesktop(int master, bool enable, string arrangement, List<int> participants, int adapters)
        {
            lock (Sync)
            {
                if (!enable)
                {
                    if (VeryLargeDesktopMaster == master)
                    {
                        Set(Settings, "VeryLargeDesktop\\Master", -1);
                    }
                    return true;
                }
                int rows, columns;
                if (!ParseArrangement(arrangement, out rows, out columns) || participants == null || participants.Count < 2
                    || rows * columns != participants.Count || participants[0] != master
                    || participants.Exists(p => p < 0 || p >= adapters || participants.IndexOf(p) != participants.LastIndexOf(p))
                    || (VeryLargeDesktopMaster != -1 && VeryLargeDesktopMaster != master))
                {
                    return false;
                }
                Set(Settings, "VeryLargeDesktop\\Arrangement", arrangement);
                Set(Settings, "VeryLargeDesktop\\Participants", new List<int>(participants));
                Set(Settings, "VeryLargeDesktop\\Master", master);
                return true;
            }
        }

        /// <summary>The grids a very large desktop of two to count adapters can take: every rows x columns with that many cells.</summary>
        public static List<string> VeryLargeDesktopArrangements(int count)
        {
            List<string> arrangements = new List<string>();
            for (int cells = 2; cells <= count; cells++)
            {
                for (int rows = 1; rows <= cells; rows++)
                {
                    if (cells % rows == 0)
                    {
                        arrangements.Add(rows + "x" + cells / rows);
                    }
                }
            }
            return arrangements;
        }

        private static bool ParseArrangement(string arrangement, out int rows, out int columns)
        {
            rows = columns = 0;
            string[] parts = (arrangement ?? string.Empty).Split('x');
            return parts.Length == 2 && int.TryParse(parts[0], out rows) && int.TryParse(parts[1], out columns) && rows > 0 && columns > 0;
        }
    }
}
