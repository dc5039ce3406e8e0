/*
 * A bordered, auto-sizing, non-scrolling panel whose children are placed by CenterLayout.
 */
using System.Windows.Forms.Layout;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
	public class PanelWrapper : System.Windows.Forms.Panel
	{
		private CenterLayout Layout_;

		public PanelWrapper()
		{
			this.AutoScroll = false;
			this.AutoSize = true;
			BorderStyle =  System.Windows.Forms.BorderStyle.FixedSingle;
		}

		public override LayoutEngine LayoutEngine
		{
			// Builds a fresh CenterLayout on every access and keeps the latest one in the field.
			get
			{				
				Layout_ = new CenterLayout();
				return Layout_;
			}
		}
	}
}
