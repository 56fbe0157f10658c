/*
 * Static helpers for tolerance comparison of doubles, four-way min and max, 2D and 3D distances,
 * polyline length and a side test for segments. The integer and array length overloads all end in
 * the double-based 2D one, and sameSide uses isBetween for its collinear cases.
 */
using System;

namespace Easy.Shapes
{
    public class Geometry
    {
        public Geometry() { }


        /// <summary>
        /// The comparison is strict, so a difference exactly equal to limit counts as unequal.
        /// </summary>
        public static bool equals(double a, double b, double limit)
        {
            return Math.Abs(a - b) < limit;
        }

        public static bool equals(double a, double b)
        {
            return Geometry.equals(a, b, 0.00001);
        }

        public static double Min(double a, double b, double c, double d)
        {
            return Math.Min(Math.Min(a, b), Math.Min(c, d));
        }

        public static double Max(double a, double b, double c, double d)
        {
            return Math.Max(Math.Max(a, b), Math.Max(c, d));
        }

        /// <summary>
        /// Reads three components, so arrays with fewer than three elements throw.
        /// </summary>
        public static double length(double[] v)
        {
            return Math.Sqrt((v[0] * v[0]) + (v[1] * v[1]) + (v[2] * v[2]));
        }

        public static double length(double[] p0, double[] p1)
        {
            double[] vec = createVector(p0, p1);
            return length(vec);
        }

        public static double[] createVector(double[] p0, double[] p1)
        {
            return new double[] { p1[0] - p0[0], p1[1] - p0[1], p1[2] - p0[2] };
        }

        public static double length(int x0, int y0, int x1, int y1)
        {
            return Geometry.length((double)x0, (double)y0, (double)x1, (double)y1);
        }

        public static double length(double x0, double y0, double x1, double y1)
        {
            double dx = x1 - x0;
            double dy = y1 - y0;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Sums consecutive segments, plus the closing one when isClosed; e.g. (0,0), (3,0), (3,4)
        /// gives 7 open and 12 closed. Empty or single-point input gives 0, and y needs at least
        /// x.Length entries.
        /// </summary>
        public static double length(int[] x, int[] y, bool isClosed)
        {
            double totalLength = 0;
            int n = x.Length;
            for (int i = 0; i < n - 1; i++)
            {
                totalLength += Geometry.length(x[i], y[i], x[i + 1], y[i + 1]);
            }
            if (isClosed && n > 1)
            {
                totalLength += Geometry.length(x[n - 1], y[n - 1], x[0], y[0]);
            }

            return totalLength;
        }


        /// <summary>
        /// Returns 1 when both points lie strictly on the same side of the line through
        /// (x0,y0)-(x1,y1), -1 when strictly on opposite sides, and 0 when either touches it,
        /// except that points collinear with a vertical or horizontal line give 1 if neither falls
        /// within the segment's range. E.g. line (0,0)-(2,0) with (1,1) and (1,-1) gives crosses 2
        /// and -2, so -1.
        /// </summary>
        public static int sameSide(double x0, double y0, double x1, double y1, double px0, double py0, double px1, double py1)
        {
            int result = 0;
            double vecX = x1 - x0;
            double vecY = y1 - y0;
            double vecX0 = px0 - x0;
            double vecY0 = py0 - y0;
            double vecX1 = px1 - x1;
            double vecY1 = py1 - y1;
            double cross = vecX * vecY0 - vecY * vecX0;
            double cross1 = vecX * vecY1 - vecY * vecX1;
            if (cross != 0 && cross1 != 0)
            {
                if (cross < 0 && cross1 < 0 || cross > 0 && cross1 > 0)
                {
                    result = 1;
                }
                else
                {
                    result = -1;
                }
            }
            else
            {
                if (vecX == 0 && vecX0 == 0 && vecX1 == 0)
                {
                    result = isBetween(y0, y1, py0) || isBetween(y0, y1, py1) ? 0 : 1;
                }
                else if (vecY == 0 && vecY0 == 0 && vecY1 == 0)
                {
                    result = isBetween(x0, x1, px0) || isBetween(x0, x1, px1) ? 0 : 1;
                }
            }

            return result;
        }

        /// <summary>
        /// Inclusive range test that works whichever of a and b is larger.
        /// </summary>
        public static bool isBetween(double a, double b, double c)
        {
            if (b > a)
            {
                return (c >= a && c <= b);
            }
            return (c >= b && c <= a);
        }
    }
}
