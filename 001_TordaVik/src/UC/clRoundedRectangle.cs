/*
 * Builds a closed GraphicsPath that outlines a rectangle with only the chosen corners rounded. It
 * visits the corners clockwise from the top left. Each flagged corner gets a quarter arc of
 * diameter 2 × radius, and each other corner gets two straight segments meeting at the square
 * corner. Straight edges join the corners.
 */
using System;
using System.Drawing.Drawing2D;

namespace TordaVik.UC
{
    public class clRoundedRectangle
    {
        public clRoundedRectangle()
        {
        }

        /// <summary>
        /// Each corner flag in corners is tested separately, so any combination of flags rounds
        /// just those corners.
        /// </summary>
        public GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners, String pText)
        {
            // Example: x=0, y=0, width=100, height=40, radius=10 gives xw=100, yh=40, xwr=90,
            // yhr=30, xr=10, yr=10, r2=20, xwr2=80, yhr2=20.
            int xw = x + width;
            int yh = y + height;
            int xwr = xw - radius;
            int yhr = yh - radius;
            int xr = x + radius;
            int yr = y + radius;
            int r2 = radius * 2;
            int xwr2 = xw - r2;
            int yhr2 = yh - r2;

            GraphicsPath GraphPath = new GraphicsPath();

            GraphPath.StartFigure();

            // Top Left Corner
            if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
            {
                // The arc's bounding square is r2 wide, and the sweep runs from the left edge up
                // to the top edge.
                GraphPath.AddArc(x, y, r2, r2, 180, 90);
            }
            else
            {
                GraphPath.AddLine(x, yr, x, y);
                GraphPath.AddLine(x, y, xr, y);
            }

            GraphPath.AddLine(xr, y, xwr, y);

            // Top Right Corner
            if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
            {
                // With the example numbers the bounding square is (80, 0, 20, 20), so the arc ends
                // at (100, 10).
                GraphPath.AddArc(xwr2, y, r2, r2, 270, 90);
            }
            else
            {
                GraphPath.AddLine(xwr, y, xw, y);
                GraphPath.AddLine(xw, y, xw, yr);
            }


            GraphPath.AddLine(xw, yr, xw, yhr);

            // Bottom Right Corner
            if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
            {
                GraphPath.AddArc(xwr2, yhr2, r2, r2, 0, 90);
            }
            else
            {
                GraphPath.AddLine(xw, yhr, xw, yh);
                GraphPath.AddLine(xw, yh, xwr, yh);
            }

            GraphPath.AddLine(xwr, yh, xr, yh);

            // Bottom Left Corner
            if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
            {
                GraphPath.AddArc(x, yhr2, r2, r2, 90, 90);
            }
            else
            {
                GraphPath.AddLine(xr, yh, x, yh);
                GraphPath.AddLine(x, yh, x, yhr);
            }

            GraphPath.AddLine(x, yhr, x, yr);

            GraphPath.CloseFigure();

            return GraphPath;
        }
    }
}
