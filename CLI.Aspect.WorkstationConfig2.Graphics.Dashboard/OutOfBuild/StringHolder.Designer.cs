namespace VELVIVEX.CLI.Aspect.WorkstationConfig2.Graphics.Dashboard
{
    internal sealed partial class StringHolder : System.Windows.Forms.UserControl
    {
        internal System.Windows.Forms.Label lblAutoStereoDesc;
        internal System.Windows.Forms.Label lblActiveSyncDesc;
        internal System.Windows.Forms.Label lblEnableQuadStereoTT;
        internal System.Windows.Forms.Label lblDualScreenTT;
        internal System.Windows.Forms.Label lbl10bitPixelFormatTT;
        internal System.Windows.Forms.Label lblPassiveDesc;
        internal System.Windows.Forms.Label lblActiveSyncName;
        internal System.Windows.Forms.Label lblPassiveName;
        internal System.Windows.Forms.Label lblAutoStereoName;
        internal System.Windows.Forms.Label lblQuadStereoModeTT;
        internal System.Windows.Forms.Label lblAutoStereoHName;
        internal System.Windows.Forms.Label lblAutoStereoHDesc;
        internal System.Windows.Forms.Label lblPassiveHInvertName;
        internal System.Windows.Forms.Label lblPassiveHInvertDesc;
        internal System.Windows.Forms.Label lblPassiveVInvertName;
        internal System.Windows.Forms.Label lblPassiveVInvertDesc;
        internal System.Windows.Forms.Label lblstrCBEnableGPULoadBalancing;
        internal System.Windows.Forms.Label lblstrtooltipGPULoadBalancingEnabled;
        internal System.Windows.Forms.Label lblstrtooltipGPULoadBalancingDisabled;

        internal System.Windows.Forms.Label lblSamsungAutoStereoName;
        internal System.Windows.Forms.Label lblSamsungAutoStereoDesc;
        internal System.Windows.Forms.Label lblTridilityAutoStereoName;
        internal System.Windows.Forms.Label lblTridilityAutoStereoDesc;

        internal StringHolder()
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
    }
}
