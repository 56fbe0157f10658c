/*
 * Models a 2D segment between two Vertex endpoints and supplies midpoints, interpolation,
 * projections, distances, offsets, side tests and intersections. The constructor and the Start and
 * End setters store the result of Clone(), but the getters return the stored objects, so
 * Set(Line), Offset, Translate and any caller editing Start or End change the segment in place.
 * GetIntersection and IsIntersecting treat lines as finite segments, while GetIntersectionInfinite
 * and GetPerpendicular extend them; IsIntersecting relies on Geometry.sameSide.
 */
using System;
using System.Collections.Generic;

namespace Easy.Shapes
{
    [Serializable]
    public class Line
    {
        // variables
        private Vertex _vStart = new Vertex();
        private Vertex _vEnd = new Vertex();


        // constructors
        public Line() { }

        public Line(Vertex vStart, Vertex vEnd)
        {
            _vStart = (Vertex)vStart.Clone();
            _vEnd = (Vertex)vEnd.Clone();
        }


        // property
        public Vertex Start
        {
            get { return _vStart; }
            set { _vStart = (Vertex)value.Clone(); }
        }

        public Vertex End
        {
            get { return _vEnd; }
            set { _vEnd = (Vertex)value.Clone(); }
        }


        /// <summary>
        /// Writes coordinates into the existing endpoint objects instead of replacing them, so
        /// anything holding those references sees the change.
        /// </summary>
        public void Set(Line line)
        {
            Start.X = line.Start.X;
            Start.Y = line.Start.Y;
            End.X = line.End.X;
            End.Y = line.End.Y;
        }

        /// <summary>
        /// Matches either endpoint within a fixed 0.0001 tolerance, whatever the segment's
        /// direction.
        /// </summary>
        public bool IsConnected(Vertex v)
        {
            if (v.Equals(Start, 0.0001))
            {
                return true;
            }
            if (v.Equals(End, 0.0001))
            {
                return true;
            }
            return false;
        }

        // returns the middle 
        public Vertex GetMiddle()
        {
            Vertex vMiddle = new Vertex();
            vMiddle.X = (_vStart.X + _vEnd.X) / 2;
            vMiddle.Y = (_vStart.Y + _vEnd.Y) / 2;
            return vMiddle;
        }

        /// <summary>
        /// The end is Start moved by vDirection, so the segment takes the vector's length and
        /// direction.
        /// </summary>
        public void Set(Vertex vStart, Vector vDirection)
        {
            Vertex vEnd = new Vertex();
            vEnd = (Vertex)vStart.Clone();
            vEnd.Translate(vDirection);
            Set(vStart, vEnd);
        }

        public void Set(Vertex vStart, Vertex vEnd)
        {
            this.Start = (Vertex)vStart.Clone();
            this.End = (Vertex)vEnd.Clone();
        }

        // 0 <= dLengthPercentage <= 1
        public Vertex computePointOnLine(double dLengthPercentage)
        {
            // Linear interpolation from Start to End; e.g. (0,0)-(10,4) at 0.25 gives (2.5, 1),
            // and values outside the range extrapolate along the line.
            Vertex v = new Vertex();
            v.X = _vStart.X + dLengthPercentage * (_vEnd.X - _vStart.X);
            v.Y = _vStart.Y + dLengthPercentage * (_vEnd.Y - _vStart.Y);
            return v;
        }

        /// <summary>
        /// Relies on Vertex.DistanceTo and accepts only distances strictly below dPrecision.
        /// </summary>
        public bool IsPointOnLine(Vertex v, double dPrecision)
        {
            Vertex vShortestPointToLine;
            bool bPerpendicularIntersection;

            if (v.DistanceTo(this, out vShortestPointToLine, out bPerpendicularIntersection) < dPrecision)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// bLineInfinitive picks the foot of the perpendicular on the unbounded line; otherwise the
        /// nearest point is clamped to an endpoint when the projection falls outside the segment.
        /// </summary>
        public double DistanceTo(Vertex v, bool bLineInfinitive)
        {
            Vertex shortestPointToLine;
            if (bLineInfinitive)
            {
                shortestPointToLine = ProjectPerpendicularInfinite(v);
            }
            else
            {
                ProjectPerpendicular(v, out shortestPointToLine);
            }

            return v.DistanceTo(shortestPointToLine);
        }

        public Vertex ProjectPerpendicularInfinite(Vertex vertex)
        {
            Vector vectorLine = new Vector(this);
            Vector vectorLineToPoint = new Vector(this.Start, vertex);
            // Start plus the start-to-point vector projected onto the line direction gives the
            // foot of the perpendicular, with no clamping.
            return (this.Start + vectorLine.Project(vectorLineToPoint));
        }

        // Returns true if the point's project is on the line, else false.
        public bool ProjectPerpendicular(Vertex v, out Vertex vShortestPointToLine)
        {
            double r, l2;
            Vector lvector = new Vector(this);
            Vector pvector = new Vector(_vStart, v);
            l2 = lvector.Squared();
            // r is the projection's position as a fraction of the segment, dot product over
            // squared length; e.g. (0,0)-(4,0) with (1,3) gives 4/16 = 0.25 and (1,0), while
            // (-2,1) gives -0.5 and returns Start.
            r = pvector.DotProduct(lvector) / l2;
            if (r < 0)
            {
                // The stored endpoint object itself is returned, not a copy.
                vShortestPointToLine = _vStart;
                return false;
            }

            if (r > 1)
            {
                vShortestPointToLine = _vEnd;
                return false;
            }

            vShortestPointToLine = _vStart + (lvector * r);
            return true;
        }

        // reverses start and end point
        public void Invert()
        {
            // Start is copied before being overwritten; End's setter clones again, so the
            // endpoints end up as separate objects.
            Vertex vTemp = (Vertex)Start.Clone();
            Start = (Vertex)End.Clone();
            End = vTemp;
        }

        // This moves the line along its normal
        public void Offset(double dOffset)
        {
            // Both endpoints shift by the normal of Start→End scaled to dOffset, so the segment
            // keeps its length and direction.
            Vector v = new Vector();
            v.Set(Start, End);
            v = v.GetNormal();
            v.SetLength(dOffset);
            Start.X += v.X;
            Start.Y += v.Y;
            End.X += v.X;
            End.Y += v.Y;
        }

        public bool GetIntersection(Line lOther, out Vertex vIntersection)
        {
            // Works in slope-intercept form, giving a line whose X values differ by under 0.00001
            // the slope MAX_SLOPE so every line gets an A.
            double tolerance = 0.00001;
            double MAX_SLOPE = 10000000000.0;
            vIntersection = new Vertex();

            // Calculate the "A" coefficients of the line: y = Ax + B
            // this
            double A1 = Geometry.equals(_vStart.X, _vEnd.X, tolerance) ? MAX_SLOPE : (_vStart.Y - _vEnd.Y) / (_vStart.X - _vEnd.X);

            // other
            double A2 = Geometry.equals(lOther.Start.X, lOther.End.X, tolerance) ? MAX_SLOPE : (lOther.Start.Y - lOther.End.Y) / (lOther.Start.X - lOther.End.X);

            // Calculate the "B" coefficients of the line: y = Ax + B
            double B1 = _vStart.Y - A1 * _vStart.X;
            double B2 = lOther.Start.Y - A2 * lOther.Start.X;

            // If the left slope equals the right slope, the lines are parallel.
            double cx, cy;
            if (Geometry.equals(A1, A2))
            {
                // Two vertical lines are compared by x, others by intercept B.
                if (Geometry.equals(A1, MAX_SLOPE) ? !Geometry.equals(_vStart.X, lOther.Start.X) : !Geometry.equals(B1, B2))
                {
                    return false; // parallel shape.
                }

                // If the shape are collinear, then the point half way of
                // the overlap will be the intersection.
                double x0, x1;
                if (Geometry.equals(_vStart.X, _vEnd.X))
                {
                    // A vertical line case, check y instead.
                    if (Math.Min(_vStart.Y, _vEnd.Y) >= Math.Max(lOther.Start.Y, lOther.End.Y) ||
                         Math.Max(_vStart.Y, _vEnd.Y) <= Math.Min(lOther.Start.Y, lOther.End.Y))
                    {
                        return false;
                    }

                    // The sum of all four values minus the smallest and largest leaves the two
                    // middle ones, whose average is the overlap's midpoint.
                    x0 = _vStart.Y + _vEnd.Y + lOther.Start.Y + lOther.End.Y;
                    x1 = x0 - Geometry.Min(_vStart.Y, _vEnd.Y, lOther.Start.Y, lOther.End.Y) - Geometry.Max(_vStart.Y, _vEnd.Y, lOther.Start.Y, lOther.End.Y);

                    cy = x1 / 2;
                    // Since B1 = Start.Y - MAX_SLOPE * Start.X, this works out to Start.X plus a
                    // term divided by MAX_SLOPE, close to Start.X.
                    cx = (cy - B1) / A1;
                }
                else
                {
                    // Segments that only touch end to end, or lie apart, fail this strict overlap
                    // test.
                    if (Math.Min(_vStart.X, _vEnd.X) >= Math.Max(lOther.Start.X, lOther.End.X) ||
                        Math.Max(_vStart.X, _vEnd.X) <= Math.Min(lOther.Start.X, lOther.End.X))
                    {
                        return false;
                    }

                    // E.g. X ranges 0-4 and 2-6: 12 - 0 - 6 = 6, halved to 3, the middle of the
                    // overlap 2-4.
                    x0 = _vStart.X + _vEnd.X + lOther.Start.X + lOther.End.X;
                    x1 = x0 - Geometry.Min(_vStart.X, _vEnd.X, lOther.Start.X, lOther.End.X) - Geometry.Max(_vStart.X, _vEnd.X, lOther.Start.X, lOther.End.X);

                    cx = x1 / 2;
                    cy = A1 * cx + B1;
                }

                // Set the intersection vertex
                vIntersection.X = cx;
                vIntersection.Y = cy;

                return true;
            }

            // If we get here, only one (at most) of the points are vertical.
            if (Geometry.equals(A1, MAX_SLOPE))
            {
                // left shape vertical, so use x-coordinate of vertical shape
                cx = _vStart.X;
                cy = A2 * cx + B2;
            }
            else if (Geometry.equals(A2, MAX_SLOPE))
            {
                cx = lOther.Start.X;
                cy = A1 * cx + B1;
            }
            else
            {
                // Calculate the point of intersection
                cx = (-1.0 * (B1 - B2) / (A1 - A2));
                // E.g. (0,0)-(2,2) and (0,2)-(2,0): A1 = 1, B1 = 0, A2 = -1, B2 = 2, so cx = 1 and
                // cy = 1, inside both segments, and the method returns true.
                cy = A1 * cx + B1;
            }

            // Set the intersection vertex.
            vIntersection.X = cx;
            vIntersection.Y = cy;

            // Calculate the distance of the intersection to both lines, if the lines intersect, the distances will be 0.
            double deltaAL;
            // deltaAL is zero when the point lies within this segment's extent along x (along y
            // when vertical), else the distance to the nearer endpoint; the branches only order
            // the endpoints.
            if (Geometry.equals(_vStart.X, _vEnd.X))
            {
                //---------------
                // line is vertically aligned
                //---------------
                if (_vStart.Y < _vEnd.Y)
                {
                    deltaAL = cy < _vStart.Y ? Geometry.length(cx, cy, _vStart.X, _vStart.Y) :
                         cy > _vEnd.Y ? Geometry.length(cx, cy, _vEnd.X, _vEnd.Y) :
                         0;
                }
                else
                {
                    deltaAL = cy < _vEnd.Y ? Geometry.length(cx, cy, _vEnd.X, _vEnd.Y) :
                         cy > _vStart.Y ? Geometry.length(cx, cy, _vStart.X, _vStart.Y) :
                         0;
                }
            }
            else if (_vStart.X < _vEnd.X)
            {
                deltaAL = cx < _vStart.X ? Geometry.length(cx, cy, _vStart.X, _vStart.Y) :
                     cx > _vEnd.X ? Geometry.length(cx, cy, _vEnd.X, _vEnd.Y) :
                     0;
            }
            else
            {
                deltaAL = cx < _vEnd.X ? Geometry.length(cx, cy, _vEnd.X, _vEnd.Y) :
                     cx > _vStart.X ? Geometry.length(cx, cy, _vStart.X, _vStart.Y) :
                     0;
            }

            double deltaBL;
            // Same test for the other segment.
            if (Geometry.equals(lOther.Start.X, lOther.End.X))
            {
                //---------------
                // line is vertically aligned
                //---------------
                if (lOther.Start.Y < lOther.End.Y)
                {
                    deltaBL = cy < lOther.Start.Y ? Geometry.length(cx, cy, lOther.Start.X, lOther.Start.Y) :
                         cy > lOther.End.Y ? Geometry.length(cx, cy, lOther.End.X, lOther.End.Y) :
                         0;
                }
                else
                {
                    deltaBL = cy < lOther.End.Y ? Geometry.length(cx, cy, lOther.End.X, lOther.End.Y) :
                         cy > lOther.Start.Y ? Geometry.length(cx, cy, lOther.Start.X, lOther.Start.Y) :
                         0;
                }
            }
            else if (lOther.Start.X < lOther.End.X)
            {
                deltaBL = cx < lOther.Start.X ? Geometry.length(cx, cy, lOther.Start.X, lOther.Start.Y) :
                     cx > lOther.End.X ? Geometry.length(cx, cy, lOther.End.X, lOther.End.Y) :
                     0;
            }
            else
            {
                deltaBL = cx < lOther.End.X ? Geometry.length(cx, cy, lOther.End.X, lOther.End.Y) :
                     cx > lOther.Start.X ? Geometry.length(cx, cy, lOther.Start.X, lOther.Start.Y) :
                     0;
            }

            // vIntersection already holds the crossing of the extended lines, so callers receive
            // it even when false says it lies outside a segment.
            if (!Geometry.equals(deltaAL, 0) || !Geometry.equals(deltaBL, 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the endpoint objects themselves, so editing these vertices moves the line.
        /// </summary>
        public List<Vertex> GetVertices()
        {
            List<Vertex> lv = new List<Vertex>();
            lv.Add(Start);
            lv.Add(End);
            return lv;
        }


        public bool IsIntersecting(Line lOther)
        {
            // Each segment's endpoints must not lie strictly on one side of the other's line; a 0
            // from sameSide, touching or collinear, counts as intersecting.
            int s0 = Geometry.sameSide(_vStart.X, _vStart.Y, _vEnd.X, _vEnd.Y, lOther.Start.X, lOther.Start.Y, lOther.End.X, lOther.End.Y);
            int s1 = Geometry.sameSide(lOther.Start.X, lOther.Start.Y, lOther.End.X, lOther.End.Y, _vStart.X, _vStart.Y, _vEnd.X, _vEnd.Y);
            return (s0 <= 0 && s1 <= 0);
        }


        // returns true when the lines interest. The intersection point is returned in vIntersection
        public bool GetIntersectionInfinite(Line lOther, out Vertex vIntersection)
        {
            /// See Eric Weisstein's "World of Mathematics" page on collinearity : 
            /// http://mathworld.wolfram.com/Collinear.html
            double bx, by, dx, dy, b, d;
            // Solves Start + t·(End - Start) against the other line, with dNC as t; e.g.
            // (0,0)-(2,2) and (0,2)-(2,0) give numerator -4, denominator -8, t 0.5 and point
            // (1,1).
            bx = _vStart.Y - lOther.Start.Y;
            by = lOther.End.X - lOther.Start.X;
            dx = _vStart.X - lOther.Start.X;
            dy = lOther.End.Y - lOther.Start.Y;
            b = (_vEnd.X - _vStart.X);  // b(x) 
            d = (_vEnd.Y - _vStart.Y);  // b(y)
            double denominator = b * dy - d * by;
            double numerator = bx * by - dx * dy;

            vIntersection = new Vertex();
            // Only an exact zero is rejected, so nearly parallel lines give very distant points;
            // on false vIntersection stays a newly constructed Vertex.
            if (denominator == 0) // Lines coincide + Parallel causes division by zero here.
            {
                return false;
            }

            double dNC = numerator / denominator;
            vIntersection.Set(_vStart.X + (dNC * b), _vStart.Y + (dNC * d));
            return true;
        }

        public void Translate(Vector vector)
        {
            // Moves the stored endpoint objects in place, so vertices obtained from Start, End or
            // GetVertices move too.
            _vStart.Translate(vector);
            _vEnd.Translate(vector);
        }

        public bool GetPerpendicular(Vertex vertex, out Vertex vPerpendicular)
        {
            Vector v = new Vector();
            Line line = new Line();
            Vertex vInfinitive = new Vertex();

            // A line from vertex along this line's normal, intersected as unbounded lines, gives
            // the perpendicular foot even beyond the segment.
            v.Set(Start, End);
            v = v.GetNormal();
            vInfinitive = (Vertex)vertex.Clone();
            vInfinitive.Translate(v);
            line.Set(vertex, vInfinitive);
            return line.GetIntersectionInfinite(this, out vPerpendicular);
        }

        public Side OnWhichSideOfTheHorizontalLine(Vertex vertex)
        {
            double d;

            Vector vectorLine = new Vector(this);
            Vector vectorLineToPoint = new Vector(_vStart, vertex);

            // convert vectorFrom to a normalvector
            Vector vectorNormalToPoint = new Vector(vectorLineToPoint.Y, -vectorLineToPoint.X);

            // With DotProduct as the usual dot product, d is the 2D cross product of the line and
            // the start-to-point vector, positive when the point lies counterclockwise of
            // Start→End.
            d = vectorLine.DotProduct(vectorNormalToPoint);

            // Negating d for right-to-left lines makes the answer direction-independent; e.g.
            // (0,0)-(2,0) and its reverse both give d = 2 for (1,1), so Above. Only exactly
            // collinear points give On.
            if (_vStart.X > _vEnd.X)
            {
                d = -d;
            }
            else if (_vStart.X == _vEnd.X)
            {
                // Vertical line: we cannot test for vertical lines.
                return Side.Undefined; ;
            }

            if (d > 0) // and side is up
            {
                return Side.Above;
            }
            else if (d < 0)
            {
                return Side.Underneeth;
            }
            else
            {
                return Side.On;
            }
        }

        public Side OnWhichSideOfTheVerticalLine(Vertex vertex)
        {
            double d;

            Vector vectorLine = new Vector(this);
            Vector vectorLineToPoint = new Vector(_vStart, vertex);

            Vector vectorNormalToPoint = new Vector(vectorLineToPoint.Y, -vectorLineToPoint.X);

            d = vectorLine.DotProduct(vectorNormalToPoint);

            // Same cross product, negated for downward lines so every line counts as pointing up;
            // e.g. (0,0)-(0,2) with (-1,1) gives d = 2, Left.
            if (_vStart.Y > _vEnd.Y)
            {
                d = -d;
            }
            else if (_vStart.Y == _vEnd.Y)
            {
                // Horizontal line: we cannot test for horizontal lines.
                return Side.Undefined; ;
            }

            if (d > 0) // and side is up
            {
                return Side.Left;
            }
            else if (d < 0)
            {
                return Side.Right;
            }
            else
            {
                return Side.On;
            }
        }

        public double GetLength()
        {
            return Start.DistanceTo(End);
        }
    }
}
