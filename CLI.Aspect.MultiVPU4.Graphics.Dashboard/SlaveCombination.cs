using System.Collections.Generic;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
    /// <summary>
    /// This class is specifically defined for this aspect. 
    /// </summary>
    public sealed class SlaveCombination
    {
        #region Private Class Members

        /// <summary>
        /// List of int indicates a slave combination
        /// </summary>
        private List<int> PossibleSlaveCombination_;

        /// <summary>
        /// Name of Slave Combination
        /// </summary>
        private string PossibleSlaveCombinationName_;

        #endregion

        #region Public Properties

        /// <summary>
        /// Property to get and set Slave Combination Name
        /// </summary>       
        public string PossibleSlaveCombinationName
        {
            get { return PossibleSlaveCombinationName_; }
            set { PossibleSlaveCombinationName_ = value; }
        }

        /// <summary>
        /// Property to get and set Slave Combination List
        /// </summary>       
        public List<int> PossibleSlaveCombination
        {
            // Returns the stored list itself, not a copy; callers that add or remove entries
            // change this combination directly.
            get { return PossibleSlaveCombination_; }
            // Stores the given reference without copying, unlike the constructor, and accepts
            // null.
            set { PossibleSlaveCombination_ = value; }
        }

        #endregion


        /// <summary>
        /// constructor
        /// </summary>
        public SlaveCombination()
        {
            // Starts with an empty list and empty name so the getters never return null until a
            // setter assigns one.
            PossibleSlaveCombination_ = new List<int>();
            PossibleSlaveCombinationName_ = string.Empty;
        }
 
        /// <summary>
        /// constructor
        /// </summary>
        public SlaveCombination(List<int> slaveCombinationInput, string slaveCombinationInputName)
        {
            // Copies the caller's list, so later changes to slaveCombinationInput do not alter
            // this combination. A null list throws ArgumentNullException here.
            PossibleSlaveCombination_ = new List<int>(slaveCombinationInput);
            PossibleSlaveCombinationName_ = slaveCombinationInputName;
        }

    }
}
