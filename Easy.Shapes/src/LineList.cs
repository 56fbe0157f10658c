/*
 * A List of Line segments with set-wide queries: whether a segment crosses any member, the vertex
 * chain of contiguous segments, the member nearest a point, and a sort by lowest Y then lowest X.
 */
using System;
using System.Collections.Generic;

namespace Easy.Shapes
{
    [Serializable]
    public class LineList : List<Line>
    {
        #region Constructors (1) 

        public LineList() { }

        #endregion Constructors 



        #region Methods (6) 

        // Public Methods (6) 

        public bool IsIntersecting(Line l)
        {
            return IsIntersecting(l, -1, 0.0);
        }

        /// <summary>
        /// Skips index iSkipIndex (-1 skips none) and any member sharing l's start within
        /// dPrecision, so a neighbour joined at that end does not count; l's end is not checked
        /// this way.
        /// </summary>
        public bool IsIntersecting(Line l, int iSkipIndex, double dPrecision)
        {
            for (int i = 0; i < Count; i++)
            {
                if (i != iSkipIndex)
                {
                    if (l.Start.Equals(this[i].Start, dPrecision) ||
                        l.Start.Equals(this[i].End, dPrecision))
                    {
                        continue;
                    }
                    if (l.IsIntersecting(this[i]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // returns a contiguous list, this is different from shape.vertices!
        // shape.vertices can have duplicates and the shape can point in the opposite direction!
        public void GetVertices(out List<Vertex> lv)
        {
            // n lines give n + 1 vertices, the first Start then every End, forming a chain only if
            // each Start matches the previous End; the list holds the lines' own Vertex objects.
            lv = new List<Vertex>();
            if (this.Count == 0) return;

            lv.Add(this[0].Start);
            for (int i = 0; i < Count; i++)
            {
                lv.Add(this[i].End);
            }
        }

        /// <summary>
        /// Distance is measured to each segment with endpoint clamping, and the strict comparison
        /// keeps the first of equally close lines; an empty list returns false with iClosest -1.
        /// </summary>
        public bool GetClosestIndex(Vertex v, out int iClosest)
        {
            double dTemp,
                dDist = double.MaxValue;

            iClosest = -1;

            if (this.Count < 1) return false;

            for (int i = 0; i < Count; i++)
            {
                dTemp = this[i].DistanceTo(v, false);
                if (dTemp < dDist)
                {
                    iClosest = i;
                    dDist = dTemp;
                }
            }

            if (iClosest == -1) return false;
            return true;
        }

        public void OrderLines()
        {
            for (int i = 0; i < Count; i++)
            {
                Sort(CompareLines);
            }
        }

        /// <summary>
        /// Exact comparison; e.g. lowest Y 1 and 1 with lowest X 0 and 3 gives -1, so the first
        /// line sorts earlier.
        /// </summary>
        public static int CompareLines(Line lOne, Line lTwo)
        {
            double dMinOne, dMinTwo;
            dMinOne = Math.Min(lOne.Start.Y, lOne.End.Y);
            dMinTwo = Math.Min(lTwo.Start.Y, lTwo.End.Y);
            if (dMinOne < dMinTwo) { return -1; }
            if (dMinOne > dMinTwo) { return 1; }

            dMinOne = Math.Min(lOne.Start.X, lOne.End.X);
            dMinTwo = Math.Min(lTwo.Start.X, lTwo.End.X);
            if (dMinOne < dMinTwo) { return -1; }
            if (dMinOne > dMinTwo) { return 1; }

            return 0;
        }

        #endregion Methods 
    }
}
