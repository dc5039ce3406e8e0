// This is a helper class that is used to sort display mode candidates by their match score
using System.Collections;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;


namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{		
	#region class MODEINFOMatch
	/// <summary>
	/// Orders candidates by descending matchScore; equal scores compare as 0.
	/// </summary>
	internal class MODEINFOMatch : IComparer
	{
		// The flag indicating when to use the current display matching criteria.
		internal static bool ResMatchesMin = false;
		internal static bool RefreshMatchesMin = false;
		internal static bool ColorMatchesMin = false;

		internal MODEINFO modeInfo;
		internal int matchScore;

		internal bool ResMatches;
        internal bool RefreshMatches;
		internal bool RotateMatches;
        internal bool ColorMatches;

		// The display matching criteria. This is the best matching resolution, refresh and
		// current BPP.
		internal static int MaxXRes = 0;
		internal static int MaxYRes = 0;

		internal static int MaxRefresh = 0;

		internal static BPP MaxBPP = BPP.BPP8;

		/// <summary>
		/// Highest match score a candidate can reach.
		/// </summary>
		public const int BEST_MATCH = 4;

		public const int MinXRes = 800;
		public const int MinYRes = 600;
		public const int MinRefreshRate = 60;
		public const BPP MinBPP = BPP.BPP16;
		
        internal MODEINFOMatch()
		{
			matchScore = 0;
			ResMatches = false;
			RefreshMatches = false;
			RotateMatches = false;
            ColorMatches = false;
		}

		public int Compare(object x, object y)
		{
			MODEINFOMatch m1 = (MODEINFOMatch)x;
			MODEINFOMatch m2 = (MODEINFOMatch)y;

			int result = 0;

			// Reversed comparison so the highest score sorts first.
			if(m1.matchScore < m2.matchScore)
				result = 1;
			else if(m1.matchScore > m2.matchScore)
				result = -1;

			return (result);
		}
		
		internal static void ResetSettings()
		{
			ResMatchesMin = false;
			RefreshMatchesMin = false;
			ColorMatchesMin = false;
			
			// set the match criteria to zero, so the findMaxResOption will find
			// something.
			MaxXRes = 0;
			MaxYRes = 0;
			// The lowest values are used as the starting point, so any real mode beats them.
			MaxBPP = BPP.BPP8;
			MaxRefresh = 0;
		}
			
	}
	#endregion
}
