/*
 * Dashboard control that builds one DeviceDFPTroubleShoot form on the first Show and adds it to
 * the draw area from deviceDFPControlArgs. It then forwards Show, Hide and SetDefaults to that
 * form, and Cleanup_DB disposes it so the next Show builds a new one.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
	/// <summary>
	/// DeviceDFPControl Control implementaion
	/// </summary>
	internal class DB_DeviceDFP2TroubleShootControl : DB_DeviceDFP2Control
	{
        /// <summary>
        /// Static, so one form is shared by every instance of this control; it is null before the
        /// first Show and again after Cleanup_DB.
        /// </summary>
        static DeviceDFPTroubleShoot mainForm;

		internal DB_DeviceDFP2TroubleShootControl(string name) : base(name)
		{
		}

		public sealed override void Show(IDBTreeNodeLeaf nodeToShow)
		{
			if (nodeToShow == null)
			{
				Services.ReportNullArgumentAndThrowException("nodeToShow");
			}
			if (mainForm == null)
			{
                mainForm = new DeviceDFPTroubleShoot(deviceDFPControlArgs);
                deviceDFPControlArgs.drawArea.Controls.Add(mainForm);
			}
            mainForm.Show(nodeToShow);
		}
		public sealed override void Hide(IDBTreeNodeLeaf nodeToHide)
		{
			if (nodeToHide == null)
			{
				Services.ReportNullArgumentAndThrowException("nodeToHide");
			}
            mainForm.Hide(nodeToHide);
		}
		public sealed override void SetDefaults(IDBTreeNodeLeaf node)
		{
                mainForm.SetToDefault();
		}

        internal static void Cleanup_DB()
        {
            // clean up dfp form, if any
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
            
        }

		protected internal sealed override void Control_Destroy()
		{
            // DB_DeviceDFPControl should not put to hardware
		}
	}
}
