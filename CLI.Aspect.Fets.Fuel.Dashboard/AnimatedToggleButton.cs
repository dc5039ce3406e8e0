/*
 * A user control that exposes two bool dependency properties, IsControlChecked and
 * IsControlFocused, for its markup and callers to bind to. The constructor only calls
 * InitializeComponent, which builds the control's content from its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Dashboard
{
    public partial class AnimatedToggleButton : UserControl
    {
        #region Private Data

        /// <summary>
        /// Registered without metadata, so the value defaults to false and a change runs no
        /// callback; styles and bindings see it through the property system.
        /// </summary>
        public static readonly DependencyProperty IsControlCheckedProperty =
                    DependencyProperty.Register("IsControlChecked", 
                                                 typeof(bool), 
                                                 typeof(AnimatedToggleButton));

        public bool IsControlChecked
        {
            get { return (bool)GetValue(IsControlCheckedProperty); }
            set { SetValue(IsControlCheckedProperty, value); }
        }

        /// <summary>
        /// Registered the same way: it defaults to false and a change runs no callback.
        /// </summary>
        public static readonly DependencyProperty IsControlFocusedProperty =
                    DependencyProperty.Register("IsControlFocused", 
                                                 typeof(bool),
                                                 typeof(AnimatedToggleButton));

        public bool IsControlFocused
        {
            get { return (bool)GetValue(IsControlFocusedProperty); }
            set { SetValue(IsControlFocusedProperty, value); }
        }

        #endregion
        #region Public, Protected, Private Methods

        public AnimatedToggleButton()
        {
            InitializeComponent();
        }

        #endregion
    }
}
