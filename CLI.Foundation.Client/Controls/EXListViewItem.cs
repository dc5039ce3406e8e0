/*
 * List row that adds an Enabled flag read by DetailListView's input, selection and painting code.
 * Changing the flag pushes it into each EXListViewSubItem of the row and repaints the row when it
 * is in a list. A disabled row is unchecked, and through this type it cannot be checked again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation.Client.Controls;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    [DefaultProperty("Text")]
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    [Serializable]
    [TypeConverter(typeof(ListViewItemConverter))]
    public class EXListViewItem : ListViewItem
    {
        #region Fields
        protected bool bEnabled = true;

        #endregion


        #region Constructor

        public EXListViewItem():base()
        {

        }

        public EXListViewItem(string text):base(text)
        {
            Text = text;
        }

   

        #endregion

        #region Property

        public bool Enabled
        {
            get
            {
                return bEnabled;
            }
            set
            {
                // Sub-items are updated and the row is repainted only while the item is attached
                // to a ListView; a detached item just stores the flag.
                bEnabled = value;

                if (this.ListView != null &&
                    this.SubItems != null &&
                    this.SubItems.Count > 0)
                {
                    foreach (ListViewItem.ListViewSubItem tmp in this.SubItems)
                    {
                        if (tmp is EXListViewSubItem)
                        {
                            ((EXListViewSubItem)tmp).Enabled = bEnabled;
                        }
                    }

                    this.ListView.RedrawItems(this.Index, this.Index, true);
                }

                if (!bEnabled)
                {
                    // Unchecks a disabled row through the base property, whatever the row's state
                    // was before.
                    base.Checked = false;
                }
            }
        }

        [Browsable(false)]
        [Category("Behavior")]
        [DefaultValue(true)]
        public new bool Checked
        {
           
            get {
                return base.Checked;
            }
            // This hides the base property, so the rule applies only to code holding an
            // EXListViewItem reference: while disabled, any assignment leaves the row unchecked.
            set {
                if (Enabled)
                {
                    base.Checked = value;
                }
                else
                {
                    base.Checked = false;
                }
            }
        }
        #endregion

    }
}
