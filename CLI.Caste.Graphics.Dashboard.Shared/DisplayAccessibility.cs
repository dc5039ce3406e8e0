namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared {
    using System.Windows.Forms;

    /// <summary>
    /// DisplayAcccessibility class - provides details for screen narrators.
    /// </summary>
    internal sealed class DisplayAccessibility : Control.ControlAccessibleObject {

        /// <summary>
        ///  Initializes a new instance of the <see cref="DisplayAccessibility"/> class.
        /// </summary>
        /// <param name="owner">owner of this control</param>
        public DisplayAccessibility(Control owner) : base(owner) {
        }

        /// <summary>
        ///  Gets or sets the value associated with this DisplayAccessibility accessible control
        /// </summary>
        public override string Value {
            // Reads straight through to the owner control's accessible value, adding nothing.
            get {
                return base.Value;
            }

            // Writes go to the base object unchanged, so narrators see whatever value the control
            // set.
            set {
                base.Value = value;
            }
        }
    }
}
