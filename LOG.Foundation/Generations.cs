using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.LOG.Foundation
{
    /// <summary>
    /// The editions of the program: the consumer control centre and the workstation ("Pro") one.
    /// </summary>
    public enum AppProductType
    {
        CCC = 0,
        CCCPro = 1
    }

    /// <summary>
    /// Which generation of system, product and graphics driver the program runs with; pages and
    /// wizards pick their texts and steps by it.
    /// </summary>
    public static class Generations
    {
        /// <summary>
        /// The driver generations the Graphics caste knows, oldest first.
        /// </summary>
        public enum GraphicsCasteType
        {
            Legacy = 0,
            Ddvsi1 = 1,
            CAIL_6_9 = 2,
            CAIL_11_1 = 3,
            RADEON_NEXTGEN = 4
        }

        private static AppProductType ProductType_ = AppProductType.CCC;
        private static GraphicsCasteType GraphicsCasteVersion_ = GraphicsCasteType.RADEON_NEXTGEN;

        /// <summary>
        /// The system generation: 1 for Windows 2000 and XP, 2 for Windows Vista and later (and for
        /// a system other than Windows), 0 for a system the program does not know.
        /// </summary>
        public static int Version
        {
            get
            {
                switch (Utilities.OSVersion)
                {
                    case Utilities.OSType.OS_TYPE_VISTA:
                    case Utilities.OSType.OS_TYPE_WIN8:
                        return 2;
                    case Utilities.OSType.OS_TYPE_XP:
                    case Utilities.OSType.Desktop:
                        return 1;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// The edition running; the consumer one unless the runtime finds otherwise.
        /// </summary>
        public static AppProductType ProductType
        {
            get { return ProductType_; }
            set { ProductType_ = value; }
        }

        /// <summary>
        /// The driver generation of the Graphics caste; the runtime sets it from the driver it finds.
        /// </summary>
        public static GraphicsCasteType GraphicsCasteVersion
        {
            get { return GraphicsCasteVersion_; }
            set { GraphicsCasteVersion_ = value; }
        }
    }
}
