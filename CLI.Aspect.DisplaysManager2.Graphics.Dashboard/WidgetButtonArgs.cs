/*
 * Event data pairing a BezelWidgetButtonType value with a Point location, both set once by the
 * constructor and exposed only through read-only properties.
 */
using System;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
	public class WidgetButtonArgs : EventArgs
	{
        private BezelWidgetButtonType Button_;
		private Point ButtonLocation_;

        public BezelWidgetButtonType Button
		{
			get
			{
                return Button_;
			}
		}

		public Point ButtonLocation
		{
			get
			{
				return ButtonLocation_;
			}
		}

		public WidgetButtonArgs(BezelWidgetButtonType button, Point buttonLocation)
		{
            Button_ = button;
			ButtonLocation_ = buttonLocation;
		}
	}
}
