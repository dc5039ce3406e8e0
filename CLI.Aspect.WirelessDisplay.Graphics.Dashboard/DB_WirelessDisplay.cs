/*
 * Registers a wireless display page in the graphics section of the dashboard, and supplies an
 * adorner for editing text in place. Check asks an adapter for its SWirelessDisplay aspect and,
 * when one exists, adds a DB_WirelessDisplay to the adapter's AspectList. On the client side,
 * Initialize_Client creates the view model controller, BuildTreeForAdvancedView hands that
 * controller to the page it adds to the tree, and Destroy_Client releases it, so the tree should
 * be built only between those two calls. EditableTextBlockAdorner lays a TextBox over an
 * EditableTextBlock and writes edits back to the block's Text when Enter is released.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Dashboard
{
    public sealed class DB_WirelessDisplay : DB_GraphicAspects
    {

        #region Constants
        /// <summary>
        /// Help identifier passed along with the page in BuildTreeForAdvancedView.
        /// </summary>
        static readonly String WIRELESSDISPLAY_HELP = "jla1342547297620";
        /// <summary>
        /// Leaf key of the one page this aspect adds to the tree.
        /// </summary>
        static readonly String LEAF_WIRELESSDISPLAY = "Leaf_WirelessDisplay";
        internal static readonly String LEAF_ArrangeDesktops = "Leaf_DM_ArrangeDesktops";
        internal static readonly String LEAF_DFP_DISPLAYSCALING = "Leaf_DFP_DisplayScaling";
        internal static readonly String LEAF_CV_DISPSCALING = "Leaf_CV_DisplayScaling";
        internal static readonly String LEAF_DesktopProperties = "Leaf_Mode";
        internal static readonly String LEAF_Extend = "Leaf_DM_Extend";
        internal static readonly String LEAF_Duplicate = "Leaf_DM_Duplicate";
        /// <summary>
        /// Used as the name of every instance created by Check.
        /// </summary>
        static readonly String myName = SWirelessDisplay.AspectName;

        #endregion

        /// <summary>
        /// Set by Initialize_Client and cleared by Destroy_Client. It is null outside that span,
        /// and also when building the controller threw.
        /// </summary>
        DB_WirelessDisplayViewModelController DB_WirelessDisplayViewModelController;

        /// <summary>
        /// Registers under the graphics caste name rather than the aspect name. A null aspect is
        /// logged and rejected with ArgumentNullException, so SAspect is set from a non-null value
        /// on every constructed instance.
        /// </summary>
        internal DB_WirelessDisplay(String name, HAdapter adapter, SWirelessDisplay s)
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            if (s == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new System.ArgumentNullException("Null Parameters: ");
            }
            SAspect = s;
        }

        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                // This call sits outside the try block, so anything it raises reaches the caller
                // instead of being logged below.
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            try
            {
                // The as cast yields null both when the adapter has no such aspect and when the
                // aspect is of another type. In either case nothing is added.
                SWirelessDisplay s = adapter.SAdapter.IAdapter.GetSAspect(SWirelessDisplay.AspectName) as SWirelessDisplay;
                if (s != null)
                {
                    DB_WirelessDisplay dB = new DB_WirelessDisplay(myName, adapter, s);
                    if (dB != null)
                    {
                        adapter.AspectList.Add(dB);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any failure while looking up or creating the aspect is logged and swallowed, and
                // the adapter is left without this entry.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Nothing is released here; the client-side controller is released in Destroy_Client.
        /// </summary>
        public override void Destroy()
        {

        }

        public static void Cleanup()
        {
        }

        #region Client Side

        public override void Initialize_Client()
        {
            try
            {
                DB_WirelessDisplayViewModelController = new DB_WirelessDisplayViewModelController();
            }
            catch (System.Exception e)
            {
                // A failed construction is only logged. The field stays null, and
                // BuildTreeForAdvancedView will then pass null as the page's controller.
                LogMessages.Exception(e);
            }
        }

        public override void Destroy_Client()
        {
            try
            {
                if (DB_WirelessDisplayViewModelController != null)
                {
                    // Destroy runs before the field is cleared. A second call finds null and does
                    // nothing.
                    DB_WirelessDisplayViewModelController.Destroy();
                    DB_WirelessDisplayViewModelController = null;
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public static void Cleanup_Client()
        {
            // In this static method the name resolves to the controller type, so this calls its
            // static Cleanup. It does not depend on Initialize_Client having run.
            DB_WirelessDisplayViewModelController.Cleanup();
        }

        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot != null)
            {
                IDBTreeNodeSub sub = null;
                // Standard and Advanced users get the same sub node. Any other user type gets
                // neither the node nor the page.
                switch (treeRoot.UserType)
                {
                    case UserType.Standard:
                        {
                            sub = treeRoot.Add(DBTreeNodes.SUB_WIRELESSDISPLAY);
                        }
                        break;
                    case UserType.Advanced:
                        {
                            sub = treeRoot.Add(DBTreeNodes.SUB_WIRELESSDISPLAY);
                        }
                        break;
                    default:
                        break;
                }
                // sub stays null for other user types, so the page is skipped.
                if (sub != null)
                {
                    sub.Visible = true;

                    // Ties the page to this aspect, to the controller made in Initialize_Client
                    // and to the help identifier.
                    IDBTreePage page = sub.Add(LEAF_WIRELESSDISPLAY, this, DB_WirelessDisplayViewModelController, WIRELESSDISPLAY_HELP);
                    if (page != null)
                    {
                        page.Visible = true;
                        page.LeafNode.Visible = true;
                        page.AddKeyWord(String.Empty);
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Covers an EditableTextBlock with a TextBox bound to the block's Text so the text can be
    /// edited in place. The TextBox is the adorner's only visual child.
    /// </summary>
    public class EditableTextBlockAdorner : System.Windows.Documents.Adorner
    {
        private readonly System.Windows.Controls.TextBox TextBox_;
        private readonly System.Windows.Controls.TextBlock TextBlock_;
        /// <summary>
        /// Holds the TextBox as a visual child of the adorner. Without it WPF would neither render
        /// nor hit-test the TextBox.
        /// </summary>
        private readonly System.Windows.Media.VisualCollection Collection_;

        public EditableTextBlockAdorner(EditableTextBlock adornedElement)
            : base(adornedElement)
        {
            this.TextBox_ = new System.Windows.Controls.TextBox();
            this.TextBlock_ = adornedElement;
            this.Collection_ = new System.Windows.Media.VisualCollection(this);

            // TextBox.Text binds two-way by default but pushes to the source only on lost focus.
            // That is why TextBox_KeyUp commits explicitly on Enter.
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding("Text");
            binding.Source = adornedElement;
            this.TextBox_.SetBinding(System.Windows.Controls.TextBox.TextProperty, binding);

            // Return is accepted so that Enter reaches KeyUp as an ordinary key. The line break it
            // inserts is stripped there.
            this.TextBox_.AcceptsReturn = true;
            // Copied once here, so a later change to the block's MaxLength does not reach the
            // TextBox.
            this.TextBox_.MaxLength = adornedElement.MaxLength;


            this.TextBox_.KeyUp += new System.Windows.Input.KeyEventHandler(TextBox_KeyUp);

            this.Collection_.Add(this.TextBox_);
        }

        private void TextBox_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Example: pressing Enter after "abc" gives "abc\r\n", which becomes "abc" before
            // being written back. Only \r\n pairs are removed.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.TextBox_.Text = this.TextBox_.Text.Replace("\r\n", string.Empty);
                System.Windows.Data.BindingExpression expression = this.TextBox_.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty);
                if (expression != null)
                {
                    expression.UpdateSource();
                }
            }
        }

        /// <summary>
        /// The collection holds just the TextBox, so 0 is the only valid index.
        /// </summary>
        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return this.Collection_[index];
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return this.Collection_.Count;
            }
        }

        /// <summary>
        /// Forwards handlers straight to the inner TextBox, so owners can observe the end of
        /// editing without reaching the private field.
        /// </summary>
        public event System.Windows.RoutedEventHandler TextBoxLostFocus
        {
            add
            {
                this.TextBox_.LostFocus += value;
            }
            remove
            {
                this.TextBox_.LostFocus -= value;
            }
        }

        public event System.Windows.Input.KeyEventHandler TextBoxKeyUp
        {
            add
            {
                this.TextBox_.KeyUp += value;
            }
            remove
            {
                this.TextBox_.KeyUp -= value;
            }
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            // Sizes the editor from the block's desired size, not from finalSize. A block
            // measuring 100 by 20 gets a 150 by 30 TextBox at the adorner's origin.
            this.TextBox_.Arrange(new System.Windows.Rect(0,
                                                          0,
                                                          this.TextBlock_.DesiredSize.Width + 50,
                                                          this.TextBlock_.DesiredSize.Height * 1.5));
            // Focus is requested on every arrange pass, so the editor takes keyboard focus as soon
            // as it is laid out.
            this.TextBox_.Focus();
            return finalSize;
        }
    }
}
