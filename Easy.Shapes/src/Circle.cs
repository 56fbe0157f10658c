/*
 * Keeps a center and radius and samples points on the circle, either one point at an angle in
 * radians from the positive X axis or an evenly spaced closed ring of points.
 */
using System;
using System.Collections.Generic;

namespace Easy.Shapes
{
    public class Circle : Polyline
    {
        // variables
        double dRadius;
        Vertex vCenter = new Vertex();


        // constructors
        public Circle() { }


        public void Set(Vertex vCenter, double dRadius)
        {
            this.vCenter = (Vertex)vCenter.Clone();
            this.dRadius = dRadius;
        }

        public Vertex GetPointAtAngle(double dAngle)
        {
            return new Vertex(vCenter.X + dRadius * Math.Cos(dAngle), vCenter.Y + dRadius * Math.Sin(dAngle));
        }

        public void GetPoints(int iNPoints, out List<Vertex> lvCircle)
        {
            lvCircle = new List<Vertex>();

            double PI = 2.0 * Math.PI;

            double dAngleStep = PI / iNPoints;
            double d = 0;
            // Stopping half a step short of a full turn keeps rounding in d from adding a point at
            // 2π; e.g. iNPoints 4 gives angles 0, π/2, π and 3π/2.
            while (d < PI - dAngleStep / 2)
            {
                lvCircle.Add(GetPointAtAngle(d));
                d += dAngleStep;
            }
            // Repeating angle 0 closes the ring, so the list holds iNPoints + 1 points and the
            // last equals the first.
            lvCircle.Add(GetPointAtAngle(0));
        }
    }
}
