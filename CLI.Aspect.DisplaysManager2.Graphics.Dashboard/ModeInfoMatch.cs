using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// This class is designed to match a certain mode with a collection of modes and find the best one,
    /// </summary>
    internal class ModeInfoMatch : IComparer<ModeInfoMatch>
    {
        #region Constants
        /// <summary>
        /// This is the value to be resturn when we found a BEST_MATCH
        /// </summary>
        public const int BEST_MATCH = 4;

        /// <summary>
        /// These are the lower limits, together with the static *Min flags and Max* fields, that a
        /// scoring pass may compare against.
        /// </summary>
        public const int MinXRes = 800;
        public const int MinYRes = 600;
        public const int MinRefreshRate = 60;
        public const Bpp MinBpp = Bpp.BPP_16;
        #endregion

        #region Data
        internal ModeInfo modeInfo;
        internal int matchScore;

        internal bool ResMatches;
        internal bool RefreshMatches;
        internal bool RotateMatches;
        internal bool ColorMatches;

        /// <summary>
        /// These static fields are shared by every instance and keep their values from one matching
        /// pass to the next until ResetSettings is called.
        /// </summary>
        internal static bool ResMatchesMin = false;
        internal static bool RefreshMatchesMin = false;
        internal static bool ColorMatchesMin = false;

        internal static int MaxXRes = 0;
        internal static int MaxYRes = 0;
        /// <summary>
        /// BPP_8 is the starting value before any mode has been seen. ResetSettings puts it back.
        /// </summary>
        internal static Bpp MaxBpp = Bpp.BPP_8;
        internal static int MaxRefresh = 0;
        #endregion
        
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        internal ModeInfoMatch()
        {
            this.matchScore = 0;

            this.ResMatches = false;
            this.RefreshMatches = false;
            this.RotateMatches = false;
            this.ColorMatches = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// This is the Compare method to catch the firsts set of modes matching the best criterias.
        /// </summary>
        /// <param name="mimx"></param>
        /// <param name="mimy"></param>
        /// <returns></returns>
        public int Compare(ModeInfoMatch mimx, ModeInfoMatch mimy)
        {
            // Higher matchScore sorts first, so List.Sort gives a descending order. Equal scores
            // return 0 and keep no guaranteed relative order.
            int result = 0;
            if(mimx.matchScore < mimy.matchScore)
            {
                result = 1;
            }
            else if(mimx.matchScore > mimy.matchScore)
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Call this before a new matching pass so that limits from an earlier pass do not carry
        /// over.
        /// </summary>
        internal static void ResetSettings()
        {
            ResMatchesMin = false;
            RefreshMatchesMin = false;
            ColorMatchesMin = false;

            MaxXRes = 0;
            MaxYRes = 0;
            MaxBpp = Bpp.BPP_8;
            MaxRefresh = 0;
        }
        #endregion
    }
}
