/*
 * Static helpers that cut a device rectangle into padded or grid-shaped sub-rectangles for laying
 * out chart parts, plus small RectangleF conversions and a helper that normalizes a rectangle
 * given by two corners. The fixed-shape grid methods return a Rectangle[rows, columns] array whose
 * first index is the row; they cap each requested size at the whole area and give the last row and
 * column whatever remains. GetSubAreas builds the same kind of grid from arrays but indexes it
 * [column, row]. SingleViewPortResizingStrategy uses GetSubArea2X2 to place the axes and the plot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal class SubAreaUtils
    {
        /// <summary>
        /// Shrinks the area by the same padding on every side, clamping width and height at zero
        /// while still shifting the origin: (0, 0, 10, 10) with padding 8 gives (8, 8, 0, 0).
        /// </summary>
        public static Rectangle GetSubArea(Rectangle originalArea, int padding)
        {
            int width = originalArea.Width - 2 * padding;
            if (width < 0) width = 0;
            int height = originalArea.Height - 2 * padding;
            if (height < 0) height = 0;
            return new Rectangle(originalArea.X + padding, originalArea.Y + padding, width, height);
        }
        
        /// <summary>
        /// Converts through the edges, so the float rectangle has the same left, top, right and
        /// bottom as the integer one.
        /// </summary>
        public static RectangleF MakeFromRectangle(Rectangle rectangle)
        {
            return RectangleF.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
        }

        /// <summary>
        /// Scales the edges about the coordinate origin, not about the rectangle's centre: left 10,
        /// top 20, right 40, bottom 60 with kx 2 and ky 0.5 becomes left 20, top 10, right 80,
        /// bottom 30.
        /// </summary>
        public static RectangleF ScaleRectangle(RectangleF rectangle,float kx,float ky)
        {
            return RectangleF.FromLTRB(rectangle.Left * kx, rectangle.Top * ky, rectangle.Right * kx, rectangle.Bottom * ky);
        }

        public static Rectangle CloneRectangle(Rectangle originalArea)
        {
            return new Rectangle(originalArea.X, originalArea.Y, originalArea.Width, originalArea.Height);
        }
        
        public static RectangleF CloneRectangle(RectangleF originalArea)
        {
            return new RectangleF(originalArea.X, originalArea.Y, originalArea.Width, originalArea.Height);
        }

        /// <summary>
        /// Works like the integer overload but with separate sides: Horizontal and Vertical are
        /// left plus right and top plus bottom, and the origin moves by Left and Top only.
        /// </summary>
        public static Rectangle GetSubArea(Rectangle originalArea, Padding padding)
        {
            int width = originalArea.Width - padding.Horizontal;
            if (width < 0) width = 0;
            int height = originalArea.Height - padding.Vertical;
            if (height < 0) height = 0;
            return new Rectangle(originalArea.X + padding.Left, originalArea.Y + padding.Top, width, height);
        }

        /// <summary>
        /// Splits into a top row of firstRowHeight, capped at the area height, and a bottom row
        /// with the rest; a 100-high area with 120 gives rows of 100 and 0.
        /// </summary>
        public static Rectangle[,] GetSubArea2X1(Rectangle originalArea, int firstRowHeight)
        {
            Rectangle[,] placementPattern = new Rectangle[2, 1];
            int height = firstRowHeight < originalArea.Height ? firstRowHeight : originalArea.Height;

            placementPattern[0, 0] = new Rectangle(
                originalArea.X,
                originalArea.Y,
                originalArea.Width,
                height);

            placementPattern[1, 0] = new Rectangle(
                originalArea.X,
                originalArea.Y + height,
                originalArea.Width,
                originalArea.Height - height);
            return placementPattern;
        }

        /// <summary>
        /// Splits into a left column of firstColumnWidth, capped at the area width, and a right
        /// column with the remaining width, both at full height.
        /// </summary>
        public static Rectangle[,] GetSubArea1X2(Rectangle originalArea, int firstColumnWidth)
        {
            Rectangle[,] placementPattern = new Rectangle[1, 2];

            int width = firstColumnWidth < originalArea.Width ? firstColumnWidth : originalArea.Width;
            placementPattern[0, 0] =
                new Rectangle(originalArea.X, originalArea.Y, width, originalArea.Height);
            placementPattern[0, 1] = new Rectangle(originalArea.X + width, originalArea.Y, originalArea.Width - width,
                originalArea.Height);
            return placementPattern;
        }

        /// <summary>
        /// Cuts at one column width and one row height, each capped at the area size, giving cells
        /// indexed [row, column]; with non-negative inputs no cell has a negative size, and 100 by
        /// 80 with 30 and 50 gives a 30 by 50 top-left cell, a 70 by 50 top-right cell, and 30 by
        /// 30 and 70 by 30 cells below.
        /// </summary>
        public static Rectangle[,] GetSubArea2X2(Rectangle originalArea, int firstColumnWidth, int firstRowHeight)
        {
            Rectangle[,] placementPattern = new Rectangle[2, 2];
            
            int height = firstRowHeight < originalArea.Height ? firstRowHeight : originalArea.Height;
            int width = firstColumnWidth < originalArea.Width ? firstColumnWidth : originalArea.Width;

            placementPattern[0, 0] = new Rectangle(
                originalArea.X,
                originalArea.Y,
                width,
                height);

            placementPattern[0, 1] = new Rectangle(
                originalArea.X + width,
                originalArea.Y,
                originalArea.Width - width,
                height);

            placementPattern[1, 0] = new Rectangle(
                originalArea.X,
                originalArea.Y + height,
                width,
                originalArea.Height - height);

            placementPattern[1, 1] = new Rectangle(
                originalArea.X + width,
                originalArea.Y + height,
                originalArea.Width - width,
                originalArea.Height - height);

            return placementPattern;
        }
        /// <summary>
        /// Two rows by three columns: the first two columns take their given widths, each capped at
        /// the full area width, and the third takes what is left, so width 300 with 50 and 100 puts
        /// columns at 0, 50 and 150 with widths 50, 100 and 150.
        /// </summary>
        public static Rectangle[,] GetSubArea2X3(
            Rectangle originalArea,
            int firstColumnWidth,
            int secondColumnWidth,
            int firstRowHeight)
        {
            Rectangle[,] placementPattern = new Rectangle[2, 3];
            
            int width1 = firstColumnWidth < originalArea.Width ? firstColumnWidth : originalArea.Width;
            int width2 = secondColumnWidth < originalArea.Width ? secondColumnWidth : originalArea.Width;
            // The third column can go negative if width1 + width2 exceeds the area.
            int height = firstRowHeight < originalArea.Height ? firstRowHeight : originalArea.Height;

            placementPattern[0, 0] =
                new Rectangle(originalArea.X, originalArea.Y, width1, height);
            placementPattern[0, 1] =
                new Rectangle(originalArea.X + width1, originalArea.Y, width2, height);
            placementPattern[0, 2] =
                new Rectangle(originalArea.X + width1 + width2, originalArea.Y,
                    originalArea.Width - width1 - width2, height);
            placementPattern[1, 0] =
                new Rectangle(originalArea.X, originalArea.Y + height, width1, originalArea.Height - height);
            placementPattern[1, 1] =
                new Rectangle(originalArea.X + width1, originalArea.Y + height, width2, originalArea.Height - height);
            placementPattern[1, 2] =
                new Rectangle(originalArea.X + width1 + width2, originalArea.Y + height,
                    originalArea.Width - width1 - width2, originalArea.Height - height);

            return placementPattern;
        }
                
        /// <summary>
        /// The two row arguments are cut positions measured from the top, not row heights; they are
        /// capped at the area height and swapped into ascending order, so for height 100, values 50
        /// and 20 give rows 0-20, 20-50 and 50-100 with heights 20, 30 and 50.
        /// </summary>
        public static Rectangle[,] GetSubArea3X2(
            Rectangle originalArea,
            int firstColumnWidth,
            int firstRowHeight,
            int secondRowHeight)
        {
            Rectangle[,] placementPattern = new Rectangle[3, 2];
            
            int height1 = firstRowHeight < originalArea.Height ? firstRowHeight : originalArea.Height;
            int height2 = secondRowHeight < originalArea.Height ? secondRowHeight : originalArea.Height;
            if (height1 > height2)
            {
                int swap = height1;
                height1 = height2;
                height2 = swap;
            }
            int width = firstColumnWidth < originalArea.Width ? firstColumnWidth : originalArea.Width;

            placementPattern[0, 0] =
                new Rectangle(originalArea.X, originalArea.Y, width, height1);
            placementPattern[0, 1] =
                new Rectangle(originalArea.X + width, originalArea.Y, originalArea.Width - width, height1);

            placementPattern[1, 0] =
                new Rectangle(originalArea.X, originalArea.Y + height1, width, height2 - height1);
            placementPattern[1, 1] =
                new Rectangle(originalArea.X + width, originalArea.Y + height1, originalArea.Width - width, height2 - height1);

            placementPattern[2, 0] =
                new Rectangle(originalArea.X, originalArea.Y + height2, width, originalArea.Height - height2);
            placementPattern[2, 1] =
                new Rectangle(originalArea.X + width, originalArea.Y + height2, originalArea.Width - width, originalArea.Height - height2);
            
            return placementPattern;
        }

        /// <summary>
        /// Each column width is capped at what the earlier columns leave and the fourth takes the
        /// rest, so the four widths sum to the area width and none is negative for non-negative
        /// inputs: width 100 with 40, 50 and 30 gives 40, 50, 10 and 0.
        /// </summary>
        public static Rectangle[,] GetSubArea2X4(
            Rectangle originalArea,
            int firstColumnWidth,
            int secondColumnWidth,
            int thirdColumnWidth,
            int firstRowHeight
            )
        {
            Rectangle[,] placementPattern = new Rectangle[2, 4];

            int width1 = firstColumnWidth < originalArea.Width ? firstColumnWidth : originalArea.Width;
            int width2 = secondColumnWidth < originalArea.Width - width1 ? secondColumnWidth : originalArea.Width - width1;
            int width3 = thirdColumnWidth < originalArea.Width - width1 - width2 ? thirdColumnWidth : originalArea.Width - width1 - width2;
            int width4 = originalArea.Width - width1 - width2 - width3;
            int height1 = firstRowHeight < originalArea.Height ? firstRowHeight : originalArea.Height;
            int height2 = originalArea.Height - height1;

            placementPattern[0, 0] =
                new Rectangle(originalArea.X, originalArea.Y, width1, height1);
            placementPattern[0, 1] =
                new Rectangle(originalArea.X + width1, originalArea.Y, width2, height1);
            placementPattern[0, 2] =
                new Rectangle(originalArea.X + width1 + width2, originalArea.Y,  width3, height1);
            placementPattern[0, 3] =
                new Rectangle(originalArea.X + width1 + width2 + width3, originalArea.Y,  width4, height1);
            
            placementPattern[1, 0] =
                new Rectangle(originalArea.X, originalArea.Y + height1, width1, height2);
            placementPattern[1, 1] =
                new Rectangle(originalArea.X + width1, originalArea.Y + height1, width2, height2);
            placementPattern[1, 2] =
                new Rectangle(originalArea.X + width1 + width2, originalArea.Y + height1, width3, height2);
            placementPattern[1, 3] =
                new Rectangle(originalArea.X + width1 + width2 + width3, originalArea.Y + height1, width4, height2);

            return placementPattern;
        }
        
        /// <summary>
        /// Builds a grid from arrays of inner widths and heights, with one more column and row than
        /// entries to take the remainder; a null array means a single column or row.
        /// </summary>
        public static Rectangle[,] GetSubAreas(
            Rectangle originalArea,
            int[] columnWidths,
            int[] rowHeights
            )
        {
            int columnsCount = columnWidths != null ? columnWidths.Length + 1 : 1;
            int rowsCount = rowHeights != null ? rowHeights.Length + 1 : 1;
            Rectangle[,] placementPattern = new Rectangle[columnsCount, rowsCount];

            int offsetWidth = 0;
            for (int x = 0; x < columnsCount; x++)
            {
                // Each size is the requested value unless it exceeds what is left of the area, in
                // which case it takes the remainder; for height 50 with rows {20, 40}, the rows
                // become 20, 30 and 0. Row heights are recomputed the same way for every column.
                int proposedWidth = x != columnsCount - 1 && columnWidths != null
                    ? columnWidths[x]
                    : originalArea.Width - offsetWidth;
                int width = originalArea.Width - offsetWidth > proposedWidth
                    ? proposedWidth
                    : originalArea.Width - offsetWidth;
                int offsetHeight = 0;
                for (int y = 0; y < rowsCount; y++)
                {
                    int proposedHeight = y != rowsCount - 1 && rowHeights != null
                        ? rowHeights[y]
                        : originalArea.Height - offsetHeight;
                    int height = originalArea.Height - offsetHeight > proposedHeight
                        ? proposedHeight
                        : originalArea.Height - offsetHeight;
                    placementPattern[x, y] = new Rectangle(originalArea.X + offsetWidth, originalArea.Y + offsetHeight,
                        width, height);
                    offsetHeight += height;
                }

                offsetWidth += width;
            }

            return placementPattern;
        }

        /// <summary>
        /// Works like GetSubArea3X2 but with three cut positions from the top; the three
        /// compare-and-swap steps sort them ascending, so 60, 10, 30 becomes 10, 30, 60, giving
        /// rows of 10, 20 and 30 and then the remaining height.
        /// </summary>
        public static Rectangle[,] GetSubArea4X2(
            Rectangle originalArea,
            int firstColumnWidth,
            int firstRowHeight,
            int secondRowHeight,
            int thirdRowHeight
        )
        {
            Rectangle[,] placementPattern = new Rectangle[4, 2];
            
            int height1 = firstRowHeight < originalArea.Height ? firstRowHeight : originalArea.Height;
            int height2 = secondRowHeight < originalArea.Height ? secondRowHeight : originalArea.Height;
            int height3 = thirdRowHeight < originalArea.Height ? thirdRowHeight : originalArea.Height;
            if (height1 > height2)
            {
                int swap = height1;
                height1 = height2;
                height2 = swap;
            }
            if (height1 > height3)
            {
                int swap = height1;
                height1 = height3;
                height3 = swap;
            }
            if (height2 > height3)
            {
                int swap = height2;
                height2 = height3;
                height3 = swap;
            }
            
            int width = firstColumnWidth < originalArea.Width ? firstColumnWidth : originalArea.Width;

            placementPattern[0, 0] =
                new Rectangle(originalArea.X, originalArea.Y, width, height1);
            placementPattern[0, 1] =
                new Rectangle(originalArea.X + width, originalArea.Y, originalArea.Width - width, height1);

            placementPattern[1, 0] =
                new Rectangle(originalArea.X, originalArea.Y + height1, width, height2 - height1);
            placementPattern[1, 1] =
                new Rectangle(originalArea.X + width, originalArea.Y + height1, originalArea.Width - width, height2 - height1);

            placementPattern[2, 0] =
                new Rectangle(originalArea.X, originalArea.Y + height2, width, height3 - height2);
            placementPattern[2, 1] =
                new Rectangle(originalArea.X + width, originalArea.Y + height2, originalArea.Width - width, height3 - height2);
            
            placementPattern[3, 0] =
                new Rectangle(originalArea.X, originalArea.Y + height3, width, originalArea.Height - height3);
            placementPattern[3, 1] =
                new Rectangle(originalArea.X + width, originalArea.Y + height3, originalArea.Width - width, originalArea.Height - height3);
            
            return placementPattern;
        }

        
        
        /// <summary>
        /// Accepts two corners in either order and returns a rectangle with non-negative width and
        /// height: (10, 5) and (2, 8) give (2, 5, 8, 3).
        /// </summary>
        public static Rectangle GetNormalizeRectangle(int x1, int y1, int x2, int y2)
        {

            int xx = Math.Min(x1, x2);
            int yy = Math.Min(y1, y2);
            int w = Math.Max(x1, x2) - xx;
            int h = Math.Max(y1, y2) - yy;
            return new Rectangle(xx, yy, w, h);
        }

        /// <summary>
        /// Treats the coordinates as relative to originalArea's origin, normalizes them and clips
        /// them to originalArea, and Rectangle.Intersect leaves Rectangle.Empty when nothing
        /// overlaps; for area (100, 100, 50, 50) and local corners (-10, 10) and (20, 80), the
        /// result is (100, 110, 20, 40).
        /// </summary>
        public static Rectangle GetRectangle(Rectangle originalArea, int locMinX, int locMinY, int locMaxX, int locMaxY)
        {
            var r = GetNormalizeRectangle(originalArea.X + locMinX, originalArea.Y + locMinY, originalArea.X + locMaxX, originalArea.Y + locMaxY);
            r.Intersect(originalArea);
            return r;

        }
    }
}
