/*
 * Event data holding the cell that was current before a display change and the cell that is
 * current after it, both set by the constructor and exposed read-only.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
	public class CurrentDisplayChangedArgs : EventArgs
	{
		//Cells
		public Cell NewDisplayCell
		{
			get
			{
				return NewDisplayCell_;
			}
		}

		public Cell OldDisplayCell
		{
			get
			{
				return OldDisplayCell_;
			}
		}

        private Cell NewDisplayCell_ = Cell.Empty;
		private Cell OldDisplayCell_ = Cell.Empty;

        public CurrentDisplayChangedArgs(Cell oldDisplayCell, Cell newDisplayCell)
		{
            OldDisplayCell_ = oldDisplayCell;
            NewDisplayCell_ = newDisplayCell;
		}
	}
}
