/*
 * Holds one option text and its tooltip text, set once by the constructor and exposed only through
 * read-only properties, so neither value changes after construction.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public struct CrossFireComboBoxItem
    {
        #region "Fields"        

        #region "Private"

        private string Option_;
        private string Tooltip_;

        #endregion

        #endregion

        #region "Properties"

        public string Option
        {
            get { return Option_; }
        }
        public string Tooltip
        {
            get { return Tooltip_; }
        }        

        #endregion

        #region "Constructors"

        /// <summary>
        /// Because this is a struct, default(CrossFireComboBoxItem) or an array element skips this
        /// constructor, leaving both Option and Tooltip null.
        /// </summary>
        public CrossFireComboBoxItem(string option, string tooltip)
        {
            Option_ = option;
            Tooltip_ = tooltip;
        }

        #endregion      
    }
}
