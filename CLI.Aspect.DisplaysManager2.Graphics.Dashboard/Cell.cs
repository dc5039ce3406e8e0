/*
 * Holds a grid position as a row and a column, with Empty marking no cell. Both equality operators
 * and Equals compare the two coordinates. ToString gives a readable form of the position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    [Serializable()]
    public struct Cell
    {
        private int Row_;
        private int Col_;

        public int Row
        {
            get { return Row_; }
            set { Row_ = value; }
        }

        public int Col
        {
            get { return Col_; }
            set { Col_ = value; }
        }

        public Cell(int row, int col)
        {
            Row_ = row;
            Col_ = col;
        }

        /// <summary>
        /// Equality is by value, so any Cell built as (-1,-1) equals Empty. default(Cell) is (0,0),
        /// which does not equal Empty.
        /// </summary>
        public static readonly Cell Empty = new Cell(-1, -1);

        // Custom Equals operator
        public static bool operator ==(Cell one, Cell other)
        {
            bool areEqual = false;
            // Both coordinates must match. For example, (2,3) and (3,2) are not equal.
            if ((one.Col_ == other.Col_) && (one.Row_ == other.Row_))
            {
                areEqual = true;
            }

            return areEqual;

        }

        public static bool operator !=(Cell one, Cell other)
        {
            bool isNotEqual = true;
            if ((one.Col_ == other.Col_) && (one.Row_ == other.Row_))
            {
                isNotEqual = false;
            }

            return isNotEqual;
        }

        public override bool Equals(Object toObj)
        {
            bool areEqual = false;

            // Equals returns false for null and for any boxed value that is not a Cell, such as a
            // boxed int.
            if ((toObj != null) && (this.GetType() == toObj.GetType()))
            {
                Cell toObjCell = (Cell)toObj;
                areEqual = ((Col_ == toObjCell.Col_) && (Row_ == toObjCell.Row_));
            }

            return areEqual;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // For example, Row 2 and Col 5 give "{Row=2, Col=5}".
            return "{Row=" + Row_ + ", Col=" + Col_ + "}";
        }
    }
}
