/*
 * Column header that also carries AutoWidth, the widest content extent seen while DetailListView
 * custom paints the column. The resize methods and the width-change guard read it back.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    [DefaultProperty("Text")]
    [ToolboxItem(false)]
    [TypeConverter(typeof(ColumnHeaderConverter))]
    [DesignTimeVisible(false)]
    public class EXColumnHeader : ColumnHeader
    {
        #region Fields

        /// <summary>
        /// Stays -1 until a cell in this column has been custom painted.
        /// </summary>
        private int _autoWidth = -1;

        #endregion

        #region Property
        public int AutoWidth
        {
            get { return _autoWidth; }
            set { _autoWidth = value; }
        }

        #endregion

        #region Constructor

        public EXColumnHeader()
        {
        }

        public EXColumnHeader(string text)
        {
            this.Text = text;
        }

        public EXColumnHeader(string text, int width)
        {
            this.Text = text;
            this.Width = width;
        }
        #endregion
    }
}
