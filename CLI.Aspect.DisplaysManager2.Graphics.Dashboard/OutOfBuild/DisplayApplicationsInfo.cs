/*
 * Holds four independent boolean flags for extend and clone, a grey-out flag and a clicked flag
 * for each. Each flag starts false and is read and written through a plain property with no checks
 * or side effects.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class DisplayApplicationsInfo
    {
        /// <summary>
        /// The constructor sets every flag to false, the same values the fields would have by
        /// default.
        /// </summary>
        public DisplayApplicationsInfo()
        {
            this.greyOutExtend = false;
            this.hasExtendBeenClicked = false;
            this.greyOutClone = false;
            this.hasCloneBeenClicked = false;
        }

        public bool GreyOutExtend
        {
            get { return greyOutExtend; }
            set { greyOutExtend = value; }
        }
        public bool HasExtendBeenClicked
        {
            get { return hasExtendBeenClicked; }
            set { hasExtendBeenClicked = value; }
        }
        public bool GreyOutClone
        {
            get { return greyOutClone; }
            set { greyOutClone = value; }
        }
        public bool HasCloneBeenClicked
        {
            get { return hasCloneBeenClicked; }
            set { hasCloneBeenClicked = value; }
        }

        private bool greyOutExtend;
        private bool hasExtendBeenClicked;
        private bool greyOutClone;
        private bool hasCloneBeenClicked;
    }
}
