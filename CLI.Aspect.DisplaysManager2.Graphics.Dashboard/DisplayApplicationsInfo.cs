/*
 * Holds four independent flags, a grey-out flag and a clicked flag for each of the extend and
 * clone actions. Each flag is false after construction and is exposed through a plain get/set
 * property. Nothing in the class links the flags to each other or checks their values, so callers
 * set and read them freely.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class DisplayApplicationsInfo
    {
        private bool greyOutExtend;
        private bool hasExtendBeenClicked;
        private bool greyOutClone;
        private bool hasCloneBeenClicked;

        /// <summary>
        /// All four flags start false; these explicit assignments match the default bool value.
        /// </summary>
        public DisplayApplicationsInfo()
        {
            greyOutExtend = false;
            hasExtendBeenClicked = false;
            greyOutClone = false;
            hasCloneBeenClicked = false;
        }

        public bool GreyOutExtend
        {
            get
            {
                return greyOutExtend;
            }
            set
            {
                this.greyOutExtend = value;
            }
        }

        public bool HasExtendBeenClicked
        {
            get
            {
                return hasExtendBeenClicked;
            }
            set
            {
                this.hasExtendBeenClicked = value;
            }
        }

        public bool GreyOutClone
        {
            get
            {
                return greyOutClone;
            }
            set
            {
                this.greyOutClone = value;
            }
        }

        public bool HasCloneBeenClicked
        {
            get
            {
                return hasCloneBeenClicked;
            }
            set
            {
                this.hasCloneBeenClicked = value;
            }
        }
    }
}
