/*
 * Holds the calibration state of one display cell on a dashboard grid. It keeps a current
 * rectangle and a requested rectangle of the same size, a pattern style for each side, a step
 * size, and minimum and maximum offset bounds. Setting a current offset moves both rectangles,
 * while setting a requested offset moves only the requested one, so the two differ until the
 * current offset is set again. The direction checks ask whether one more step from the requested
 * position stays within the bounds.
 */
using System;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
   internal sealed class DisplayItem
   {
      private readonly Cell Cell_;
      private int Index_;
      private readonly Size PatternEdge_;

      /// <summary>
      /// The four side styles are fixed in the constructor and are only read afterwards.
      /// </summary>
      private readonly BezelCalibrationPatternStyle PatternLeft_;
      private readonly BezelCalibrationPatternStyle PatternRight_;
      private readonly BezelCalibrationPatternStyle PatternAbove_;
      private readonly BezelCalibrationPatternStyle PatternBelow_;

      private Rectangle CurrentRectangle_;
      private Rectangle RequestedRectangle_;

      public DisplayItem(Cell cell, Size cellSize, Size patternEdge, BezelCalibrationPatternStyle patternLeft, BezelCalibrationPatternStyle patternRight, BezelCalibrationPatternStyle patternAbove, BezelCalibrationPatternStyle patternBelow, Size step)
      {
         Cell_ = cell;

         // Both rectangles start at location (0,0) with the cell size, so the current and
         // requested offsets match until one is changed.
         CurrentRectangle_.Size = cellSize;
         RequestedRectangle_.Size = cellSize;

         PatternEdge_ = patternEdge;
         PatternLeft_ = patternLeft;
         PatternRight_ = patternRight;
         PatternAbove_ = patternAbove;
         PatternBelow_ = patternBelow;

         Step_ = step;

         // The bound grows with the cell's column and row. For example, Col 2 with width 100 gives
         // 2*100*5/4 = 250. Multiplying before dividing keeps integer truncation to the last step.
         // MinOffset_ stays (0,0) unless it is set through its properties.
         MaxOffset_ = new Size((cell.Col * cellSize.Width * 5) / 4, (cell.Row * cellSize.Height * 5) / 4);
      }

      public Cell Cell
      {
         get
         {
            return Cell_;
         }
      }

      /// <summary>
      /// Holds Cell.Empty until a caller assigns a neighbouring cell.
      /// </summary>
      private Cell NextCell_ = Cell.Empty;
      public Cell NextCell
      {
         get
         {
            return NextCell_;
         }
         set
         {
            NextCell_ = value;
         }
      }
      private Cell PrevCell_ = Cell.Empty;
      public Cell PrevCell
      {
         get
         {
            return PrevCell_;
         }
         set
         {
            PrevCell_ = value;
         }
      }

      public int Index
      {
         get
         {
            return Index_;
         }
         set
         {
            Index_ = value;
         }
      }

      public Size PatternEdge
      {
         get
         {
            return PatternEdge_;
         }
      }

      public Rectangle CurrentRectangle
      {
         get
         {
            return CurrentRectangle_;
         }
      }
      public Rectangle RequestedRectangle
      {
         get
         {
            return RequestedRectangle_;
         }
      }

      public BezelCalibrationPatternStyle PatternLeft
      {
         get
         {
            return PatternLeft_;
         }
      }
      public BezelCalibrationPatternStyle PatternRight
      {
         get
         {
            return PatternRight_;
         }
      }
      public BezelCalibrationPatternStyle PatternAbove
      {
         get
         {
            return PatternAbove_;
         }
      }
      public BezelCalibrationPatternStyle PatternBelow
      {
         get
         {
            return PatternBelow_;
         }
      }

      public Size CurrentOffset
      {
         get
         {
            // The current location is returned as a Size so it can be used as a displacement. It
            // ignores any pending requested offset.
            return (Size)CurrentRectangle_.Location;
         }
      }

      public int CurrentOffsetX
      {
         get
         {
            return CurrentRectangle_.X;
         }
         set
         {
            // The requested X is overwritten too, so any pending request on this axis is
            // discarded.
            CurrentRectangle_.X = value;
            RequestedRectangle_.X = value;
         }
      }
      public int CurrentOffsetY
      {
         get
         {
            return CurrentRectangle_.Y;
         }
         set
         {
            CurrentRectangle_.Y = value;
            RequestedRectangle_.Y = value;
         }
      }

      public Size RequestedOffset
      {
         get
         {
            return (Size)RequestedRectangle_.Location;
         }
      }

      public int RequestedOffsetX
      {
         get
         {
            return RequestedRectangle_.X;
         }
         set
         {
            // Only the request changes. CurrentRectangle keeps its old X until CurrentOffsetX is
            // assigned.
            RequestedRectangle_.X = value;
         }
      }
      public int RequestedOffsetY
      {
         get
         {
            return RequestedRectangle_.Y;
         }
         set
         {
            RequestedRectangle_.Y = value;
         }
      }

      /// <summary>
      /// The constructor body runs after this initializer and replaces the value with its step
      /// argument.
      /// </summary>
      private readonly Size Step_ = new Size(0, 0);
      private Size MinOffset_;
      public int MinOffsetX
      {
         get
         {
            return MinOffset_.Width;
         }
         set
         {
            MinOffset_.Width = value;
         }
      }
      public int MinOffsetY
      {
         get
         {
            return MinOffset_.Height;
         }
         set
         {
            MinOffset_.Height = value;
         }
      }
      private Size MaxOffset_;
      public int MaxOffsetX
      {
         get
         {
            return MaxOffset_.Width;
         }
         set
         {
            MaxOffset_.Width = value;
         }
      }
      public int MaxOffsetY
      {
         get
         {
            return MaxOffset_.Height;
         }
         set
         {
            MaxOffset_.Height = value;
         }
      }

      public bool ConfigurableToLeft
      {
         get
         {
            // The test checks one more step from the requested position, not the current one. With
            // X=10, step 10 and min 0, 0>=0 gives true; with X=5 it gives false.
            return RequestedRectangle_.X - Step_.Width >= MinOffset_.Width;
         }
      }
      public bool ConfigurableToRight
      {
         get
         {
            return RequestedRectangle_.X + Step_.Width <= MaxOffset_.Width;
         }
      }
      public bool ConfigurableUp
      {
         get
         {
            return RequestedRectangle_.Y - Step_.Height >= MinOffset_.Height;
         }
      }
      public bool ConfigurableDown
      {
         get
         {
            return RequestedRectangle_.Y + Step_.Height <= MaxOffset_.Height;
         }
      }
      public bool Configurable
      {
         get
         {
            // This is true when a step is possible in at least one of the four directions, the
            // same as OR-ing the four direction properties.
            return RequestedRectangle_.X - Step_.Width >= MinOffset_.Width ||
               RequestedRectangle_.Y - Step_.Height >= MinOffset_.Height ||
               RequestedRectangle_.X + Step_.Width <= MaxOffset_.Width ||
               RequestedRectangle_.Y + Step_.Height <= MaxOffset_.Height;
         }
      }
      private bool Configured_;
      public bool Configured
      {
         get
         {
            // An item that cannot step in any direction always counts as configured, whatever the
            // stored flag holds.
            return Configured_ || !Configurable;
         }
         set
         {
            // Assignments are ignored while the item is not configurable, so the stored flag keeps
            // its earlier value.
            if (Configurable)
            {
               Configured_ = value;
            }
         }
      }

      public Rectangle Intersect(DisplayItem displayItem)
      {
         // The comparison uses requested rectangles, so the overlap reflects pending positions.
         // Rectangle.Intersect returns Rectangle.Empty when the rectangles do not overlap.
         return Rectangle.Intersect(RequestedRectangle_, displayItem.RequestedRectangle_);
      }
   }
}
